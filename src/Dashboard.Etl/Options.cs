/*
 * Declares the command-line settings that the CommandLineParser library fills from the arguments:
 * records per batch, whether to force creation of the scaffolding, and a help switch.
 */
using CommandLine;
using CommandLine.Text;

namespace Dashboard.Etl {
    public class Options {
        /// <summary>
        /// Passed to each Process call as the number of records per batch, 10000 unless given.
        /// </summary>
        [Option('c', "count", Default = 10000, HelpText = "The number of records to process at at one.  The 'batch size'.")]
        public int BatchSize { get; set; }

        [Option('f', "force", Default = false, HelpText = "Whether or not to force create the scaffolding.")]
        public bool ForceCreate { get; set; }

        [Option('h', "help", HelpText = "Prints this help", Required = false, Default = false)]
        public bool Help { get; set; }
    }
}

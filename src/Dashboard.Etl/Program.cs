/*
 * Runs a fixed series of ETL stages as a console job. Each stage reads from a source view or
 * table, then runs a named transform, through an EtlProcess over an EtlRepository. Each stage
 * creates scaffolding, stages its source, then processes batches until none remain. Stages run one
 * after another, and a failing stage stops all later ones. Progress and timings go both to the
 * logger and to the console.
 */
using System;
using System.Diagnostics;
using CommandLine;
using CommandLine.Text;
using Dashboard.Etl.Types;
using SyriRio.Dashboard.Core;
using SyriRio.Dashboard.Core.Logging;

namespace Dashboard.Etl {
    internal class Program {
        private static readonly ILoggingAdapter Log = Logger.Create();

        private static void Main(string[] args) {
            Stopwatch stopWatch = new Stopwatch();
            try {
                stopWatch.Start();

                Log.Start();
                Log.Info("Dashboard.Etl process started");
                Console.WriteLine($"Dashboard.Etl process started: {Log.CorrelationId}");

                // Parsing fails on unknown or malformed arguments, and the result then holds
                // errors instead of usable options.
                var result = new Parser().ParseArguments<Options>(args);
                var options = result.Value;
                bool validArgs = result.Tag == ParserResultType.Parsed;

                // The short-circuit reads options.Help only when parsing succeeded; the return
                // skips the completion messages after the try block and leaves the exit code at 0.
                if (!validArgs || options.Help) {
                    // The identity lambdas keep the default help and error text, so failed parsing
                    // prints its errors along with the usage.
                    Console.WriteLine(HelpText.AutoBuild(result, h => h, e => e));
                    return;
                }

                //transform based on level of dependency with simpler to transform tables first
                RunEtl<Officer>(options, "Officers", "TransformOfficersDimension");
                // Dimension stages run before the fact and bridge stages that come after them.
                RunEtl<EventCategory>(options, "ETLEventCategoryView", "TransformEventCategoryDimension");
                RunEtl<Device>(options, "ETLDeviceView", "TransformDeviceDimension");
                RunEtl<Storage>(options, "ETLStorageView", "TransformStorageDimension");
                RunEtl<DeviceCheckout>(options, "ETLDeviceCheckoutView", "TransformDeviceCheckoutFact");
                RunEtl<RecordingEvent>(options, "ETLRecordingEventView", "TransformRecordingEventFact");
                RunEtl<EventActivity>(options, "ETLRecordingEventActivityView", "TransformEventActivityFact");
                RunEtl<CaseItemInfo>(options, "ETLCaseItemInfoView", "TransformCaseItemInfoFact");
                RunEtl<BridgeCaseItemInfoRecordingEvent>(options, "ETLCaseItemInfoRecordingEventView", "TransformCaseItemInfoRecordingEventBridge");
                RunEtl<EventCategoryBridge>(options, "ETLEventCategoryRecordingEventView", "TransformEventCategoryBridge");
            } catch (Exception ex) {
                Log.Error(ex);
                // A nonzero exit code lets a scheduler or calling script see the failure, because
                // Main itself returns void.
                Environment.ExitCode = 1;
                Console.WriteLine(ex.ToString());
            }
            // The stopwatch is still running, so Elapsed gives the total time so far, including a
            // failed run.
            string stopWatchAsString = stopWatch.ElapsedAsString();
            Log.Info($"Dashboard.Etl process completed in {stopWatchAsString}");
            Console.WriteLine($"Dashboard.Etl process completed in {stopWatchAsString}");
        }

        /// <summary>
        /// The table name is used both to build the repository and in every log line for this
        /// stage.
        /// </summary>
        private static void RunEtl<TType>(Options options, string tableName, string transformName) where TType : EtlEntity {
            var stopWatch = new Stopwatch();
            stopWatch.Start();
            Log.Info($"RunEtl {tableName} started");
            Console.WriteLine($"RunEtl {tableName} started");

            var processor = new EtlProcess<TType>(new EtlRepository(tableName, transformName));
            // Scaffolding and staging happen once, before any batch, so Process works on the
            // staged source.
            processor.CreateScaffoldingIfNotExists(options.ForceCreate);
            processor.StageSource();

            int loopCount = 1;
            // Only calls that return true are logged, so three batches log 1, 2 and 3, and the
            // fourth call returns false.
            while (processor.Process(options.BatchSize)) {
                Log.Info($"RunEtl {tableName} processed batch {loopCount}");
                Console.WriteLine($"RunEtl {tableName} processed batch {loopCount}");
                loopCount++;
            }
            stopWatch.Stop();
            string stopWatchAsString = stopWatch.ElapsedAsString();
            Log.Info($"RunEtl {tableName} completed in {stopWatchAsString}");
            Console.WriteLine($"RunEtl {tableName} completed in {stopWatchAsString}");
        }
    }
}

/*
 * Binds an entity type to a repository so that the type's class name becomes the target table name
 * for scaffolding and staging.
 */
namespace SyriRio.Dashboard.Core {
    public class EtlProcess<TType> where TType : EtlEntity {
        private readonly EtlRepository _repository;
        private readonly string _table = typeof(TType).Name;

        public EtlProcess(EtlRepository repository) {
            _repository = repository;
        }

        public void CreateScaffoldingIfNotExists(bool force) {
            _repository.CreateScaffoldingIfNotExists(_table, force);
        }

        public void StageSource() {
            _repository.StageSource(_table);
        }

        /// <summary>
        /// Returns true while the transform function returns a positive count, so a caller can loop
        /// until it gets false.
        /// </summary>
        public bool Process(int batchSize) {
            return _repository.Process(batchSize) > 0;
        }
    }
}

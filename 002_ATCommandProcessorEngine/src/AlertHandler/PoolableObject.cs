/*
 * Base for pooled items. Its internal LinkedObject points to another instance and is cleared on
 * construction, Initialize and UnInitialize.
 */
namespace AlertHandler {
    public class PoolableObject<T> {
        internal PoolableObject<T> LinkedObject;

        public PoolableObject() {
            Initialize();
        }

        public virtual void Initialize() {
            LinkedObject = null;
        }

        public virtual void UnInitialize() {
            LinkedObject = null;
        }
    }
}

/*
 * Subclasses supply new PoolableObject<T> instances through CreatePoolableObject.
 */
namespace AlertHandler {
    public abstract class PoolableObjectFactory<T> {
        public abstract PoolableObject<T> CreatePoolableObject();
    }
}

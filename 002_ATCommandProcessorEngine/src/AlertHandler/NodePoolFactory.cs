namespace AlertHandler
{
    class NodePoolFactory<T> : PoolableObjectFactory<T>
    {
        #region Constructor
        public NodePoolFactory()
            : base()
        { }
        #endregion

        #region Public Methods
        public override PoolableObject<T> CreatePoolableObject()
        {
            return new Node<T>();
        }
        #endregion
    }

    class Node<T> : PoolableObject<T>
    {        
        public T Data;
        public Node<T> NextNode;

        public Node()
        {
            Init(default(T));
        }

        public Node(T data)
        {
            Init(data);
        }

        private void Init(T data)
        {
            Data = data;
            NextNode = null;
        }

        public override void Initialize()
        {
            Init(default(T));
        }
    }

    /// <summary>
    /// A thread-safe lock-free queue.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class Queue<T>
    {
        #region Fields
        /// <summary>
        /// Head of the queue.
        /// </summary>
        Node<T> _head;

        /// <summary>
        /// Tail of the queue.
        /// </summary>
        Node<T> _tail;

        /// <summary>
        /// Number of Nodes
        /// </summary>
        long _count;

        /// <summary>
        /// A pool that hands out Node objects, preallocated (less GC)
        /// </summary>
        ObjectPool<T> _nodePool;
        #endregion

        #region Constructors
        /// <summary>
        /// Create an empty queue
        /// </summary>
        public Queue()
        {
            Init(0);
        }

        /// <summary>
        /// Create an empty queue. Specify a preallocated buffer size.
        /// </summary>
        /// <param name="nodeCount">Preallocated buffer size (number of Nodes in the Node pool)</param>
        public Queue(int nodeCount)
        {
            Init(nodeCount);
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Add an item to the queue
        /// </summary>
        /// <param name="data"></param>
        public void Enqueue(T data)
        {
            Node<T> tail = null;
            Node<T> next = null;

            // Get a Node from the pool (less GC)
            var node = _nodePool.GetObject() as Node<T>;
            node.Data = data;

            while (true)
            {
                // Read the tail node
                tail = _tail;

                // Read the next node after tail
                next = tail.NextNode;

                // Is this node really the end of the queue?
                if (tail != _tail) continue;

                // Is there another node after the tail?
                if (next == null)
                {
                    // Append a new node
                    if (System.Threading.Interlocked.CompareExchange(ref tail.NextNode, node, next) != next) continue;

                    // We're done, break out of the loop
                    break;
                }

                // Move tail to the end of the queue
                System.Threading.Interlocked.CompareExchange(ref _tail, next, tail);
            }            

            // Make this new node the end of the queue - we don't test for success because if we fail, it means someone else succeeded
            System.Threading.Interlocked.CompareExchange(ref _tail, node, tail);

            // Update queue count
            System.Threading.Interlocked.Increment(ref _count);
        }

        /// <summary>
        /// Try to get an item from the queue. Sets empty to true and returns the default value if the queue was empty.
        /// </summary>
        public T Dequeue(ref bool empty)
        {
            // Result returned
            T result = default(T);

            // To hold current head and tail of the queue
            Node<T> head = null;
            Node<T> tail = null;
            Node<T> next = null;

            while (true)
            {
                // Read head
                head = _head;

                // Read tail
                tail = _tail;

                // Get the next node after head
                next = head.NextNode;

                // Check for no change to head node
                if (head != _head) continue;

                // Is head and tail the same?
                if (head == tail)
                {
                    if (next == null)
                    {
                        // Queue is empty
                        empty = true;
                        return default(T);
                    }

                    // Move tail to next
                    System.Threading.Interlocked.CompareExchange(ref _tail, next, tail);
                    continue;
                }

                if (System.Threading.Interlocked.CompareExchange(ref _head, next, head) == head)
                    break;
            }

            result = next.Data;

            // Update queue count
            System.Threading.Interlocked.Decrement(ref _count);

            // Clear the node; it is not pooled, as another thread may still hold it (the GC takes it)
            head.Data = default(T);

            return result;
        }        

        /// <summary>
        /// Clear the queue
        /// </summary>
        public void Clear()
        {
            Init(_count);

            // Start again from a new empty node
            _head = _tail = _nodePool.GetObject() as Node<T>;
        }
        #endregion

        #region Public Properties
        /// <summary>  
        /// The number of items in the queue  
        /// </summary>  
        public long Count
        {
            get
            {
                return System.Threading.Interlocked.Read(ref _count);
            }
        }
        #endregion

        #region Initialize queue
        private void Init(long nodeCount)
        {
            _count = 0;

            if (_nodePool != null)
            {
                // Clear the pool
                _nodePool.Clear(nodeCount);
            }
            else
            {
                // Create a new Node pool
                _nodePool = new ObjectPool<T>(new NodePoolFactory<T>(), true, nodeCount);

                // Create the empty node
                _head = _tail = _nodePool.GetObject() as Node<T>;
            }
        }
        #endregion
    }
}

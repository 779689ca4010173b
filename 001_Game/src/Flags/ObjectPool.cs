/*
 * Reuses instances of a class. Rent takes a queued object or builds a new one, and Return queues
 * the object back while fewer than capacity objects are waiting.
 */
using System;
using System.Collections.Generic;
namespace Flags
{
    internal sealed class ObjectPool<T0> where T0 : class, new () {
		private Queue<T0> pool;

		private int capacity;

		private int outstanding;

		public ObjectPool() {
			capacity = 5;
			pool = new Queue<T0>(capacity);
		}

		public ObjectPool(int s) {
			capacity = 5;
			capacity = s;
			pool = new Queue<T0>(capacity);
		}

		public T0 Rent() {
			outstanding++;
			if (pool.Count > 0) {
				T0 s = pool.Dequeue();
				if (s != null) {
					return s;
				}
			}
			return new T0();
		}

		public T0 GetObject() { return Rent(); }
		/// <summary>
		/// isNew is true when the queue is empty, which means Rent will construct a new object.
		/// </summary>
		public T0 GetObject(ref bool isNew) { isNew = pool.Count == 0; return Rent(); }
		public bool PutObject(T0 s) { return Return(s); }

		public bool Return(T0 s) {
			outstanding--;
			if (s == null) {
				return false;
			}
			// When the queue is full, the object is dropped and false is returned.
			if (pool.Count < capacity) {
				pool.Enqueue(s);
				return true;
			}
			return false;
		}
	}
}

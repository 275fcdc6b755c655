/*
 * A priority queue whose nodes carry their own settable priority, insertion index and queue index;
 * it enqueues, dequeues, peeks, reprioritizes, removes, checks membership and clears, with Count
 * and MaxSize.
 */
using System.Collections;
using System.Collections.Generic;

namespace Events.Utils
{
	public interface IPriorityQueueNode
	{
	    double Priority { get; set; }
	    long InsertionIndex { get; set; }
	    int QueueIndex { get; set; }
	}

	public interface IPriorityQueue<T> : IEnumerable<T> where T:IPriorityQueueNode
	{
	    void Remove(T node);
	    void UpdatePriority(T node, double priority);
	    void Enqueue(T node, double priority);
	    T Dequeue();
	    T First {
	        get;
	    }
	    int Count { get; }
	    int MaxSize { get; }
	    void Clear();

	    bool Contains(T node);
	}
}

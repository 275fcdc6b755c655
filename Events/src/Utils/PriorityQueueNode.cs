/*
 * Plain property holder for IPriorityQueueNode, storing a priority plus insertion and queue
 * indexes, with no logic of its own.
 */
namespace Events.Utils
{
    public class PriorityQueueNode : IPriorityQueueNode
    {
        public PriorityQueueNode()
        {
        }

        public double Priority { get; set; }

        public long InsertionIndex { get; set; }

        public int QueueIndex { get; set; }
    }
}

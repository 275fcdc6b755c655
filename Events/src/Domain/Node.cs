/*
 * Pairs a layout rectangle with the scheduled view model placed in it, plus a free UserData slot;
 * Tree sorts and searches these nodes.
 */
namespace Events.Domain
{
    public class Node
    {
        public Node(NodeRect rect, ScheduledViewModel data)
        {
            this.Rect = rect;
            this.Model = data;
        }

        public object UserData { get; set; }

        public NodeRect Rect { get; set; }

        public ScheduledViewModel Model { get; set; }

        public override string ToString()
        {
            // Prints "null" for a missing model, which is the state Tree.Reset leaves nodes in.
            return string.Format("[Node: <Model={0}>]", Model != null ? Model.ToString() : "null");
        }
    }
}

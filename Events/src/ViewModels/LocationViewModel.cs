/*
 * Read-only wrapper exposing a location entity's name as Title and its position as Position; both
 * are virtual so subclasses can replace them.
 */
using System.Diagnostics;
using Events.Domain.Entities;

namespace Events.ViewModels
{
    [DebuggerDisplay("[Location '{Title}' position={Position}]")]
    public class LocationViewModel
    {
        private readonly LocationEntity _model;

        public LocationViewModel(LocationEntity model)
        {
            _model = model;
        }

        public virtual string Title { get { return _model.Name; } }
        public virtual int Position
        {
            get { return _model.Position; }
        }
    }
}

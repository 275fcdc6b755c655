/*
 * Pairs a Canvas.Save with a later Canvas.Restore so that drawing-state changes can be scoped with
 * a using block. Begin saves immediately and the single allowed Dispose restores; nested
 * transactions must be disposed in reverse order to match the canvas save stack.
 */
using System;
using Android.Graphics;

namespace Events.Android.Utils
{
    public sealed class CanvasTransaction : IDisposable
    {
        private readonly Canvas _canvas;

        private volatile bool _disposed;

        private CanvasTransaction(Canvas canvas)
        {
            _canvas = canvas;
        }

        public static CanvasTransaction Begin(Canvas canvas)
        {
            var transaction = new CanvasTransaction(canvas);
            transaction.Begin();
            return transaction;
        }

        private void Begin()
        {
            _canvas.Save();
        }

        /// <summary>
        ///     Sets canvas state to pre-Save() mode
        /// </summary>
        public void Dispose()
        {
            // A second Dispose throws instead of restoring again, which would pop a save level
            // belonging to another caller.
            if (!_disposed)
            {
                _canvas.Restore();
                _disposed = true;
            }
            else
            {
                throw new ObjectDisposedException(typeof (CanvasTransaction).Name);
            }
        }
    }
}

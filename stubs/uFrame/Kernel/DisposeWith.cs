// Replaces uFrame's part Kernel (DisposeWith): kept in namespace UniRx, which every caller imports.
using System;
using uFrame.Kernel;

namespace UniRx
{
    public static class DisposableContainerExtensions
    {
        /// <summary>Adds the subscription to the container's Disposer, so it ends with the container.</summary>
        public static IDisposable DisposeWith(this IDisposable disposable, IDisposableContainer container)
        {
            container.Disposer.Add(disposable);
            return disposable;
        }
    }
}

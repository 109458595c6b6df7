/*
 * Contract for objects that expose a UniRx CompositeDisposable.
 */
namespace uFrame.Kernel
{
	public interface IDisposableContainer
	{
		UniRx.CompositeDisposable Disposer { get; set; }
	}
}

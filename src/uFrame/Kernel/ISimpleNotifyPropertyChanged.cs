/*
 * Property-change notification that passes only the sender and the property name.
 */
namespace uFrame.Kernel
{
	public delegate void PropertyChangedSimpleEventHandler(object sender, string propertyName);

	public interface ISimpleNotifyPropertyChanged
	{
		event PropertyChangedSimpleEventHandler PropertyChanged;
	}
}

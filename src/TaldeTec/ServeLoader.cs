namespace TaldeTec
{
    using uFrame.Kernel;

    /// <summary>
    /// The services of the service tab.
    /// </summary>
    public class ServeLoader : SystemLoader
    {
        public override void Load()
        {
            base.Load();
            Container.RegisterService(new ServeService());
            Container.RegisterService(new WeatherService());
        }
    }
}

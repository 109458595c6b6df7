namespace uFrame.MVVM.Bindings
{
    /// <summary>
    /// Bindings are held as IDisposable, so each one can be released by disposing it.
    /// </summary>
    public interface IBindable
    {
        /// <summary>
        /// 当运行时, 绑定可以被添加到这个容器中
        /// </summary>
        /// <param name="binding"></param>
        /// <returns></returns>
        System.IDisposable AddBinding(System.IDisposable binding);
    }

    /// <summary>
    /// 绑定提供程序用于创建绑定
    /// </summary>
    public interface IBindingProvider
    {
        /// <summary>
        /// 绑定视图和视图模型
        /// </summary>
        /// <param name="view"></param>
        void Bind(Views.ViewBase view);

        /// <summary>
        /// 解除视图绑定
        /// </summary>
        /// <param name="viewBase"></param>
        void Unbind(Views.ViewBase viewBase);
    }

    /// <summary>
    /// 执行双向绑定
    /// </summary>
    public interface ITwoWayBinding : IBinding
    {
        /// <summary>
        /// Adds the second direction of a two-way binding on top of IBinding.
        /// </summary>
        void BindReverse();
    }

    /// <summary>
    /// 观察者绑定. view model 中的此接口双向通讯
    /// </summary>
    public interface IViewModelObserver
    {
        void AddBinding(IBinding binding);
        void RemoveBinding(IBinding binding);
        /// <summary>
        /// Takes no argument, unlike RemoveBinding, so it applies to the observer as a whole.
        /// </summary>
        void Unbind();
    }

}

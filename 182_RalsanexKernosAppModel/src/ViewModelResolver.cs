using System;

namespace Ralsanex.Kernos.AppModel
{
    /// <summary>
    /// Resolves view models by their type; a resolved view model is kept until it unregisters
    /// itself (<see cref="ViewModel.UnregisterInstance"/>).
    /// </summary>
    public class ViewModelResolver : Resolver<Type>
    {
        public ViewModelResolver() : base(true) { }
    }
}

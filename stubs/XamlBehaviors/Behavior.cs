// Stand-in for Microsoft.Xaml.Behaviors.Behavior / Behavior<T> (Microsoft.Xaml.Behaviors.Wpf)
using System;
using System.Windows;

namespace Microsoft.Xaml.Behaviors
{
    /// <summary>
    /// A behaviour attached to one object at a time.
    /// </summary>
    public abstract class Behavior : DependencyObject
    {
        private readonly Type associatedType;
        private DependencyObject associatedObject;

        internal Behavior(Type associatedType)
        {
            this.associatedType = associatedType;
        }

        protected DependencyObject AssociatedObject
        {
            get { return associatedObject; }
        }

        /// <summary>
        /// Attaches the behaviour to the object; attaching again to the same object does nothing.
        /// </summary>
        public void Attach(DependencyObject dependencyObject)
        {
            if (dependencyObject == associatedObject)
                return;
            if (associatedObject != null)
                throw new InvalidOperationException("Behavior is already attached to another object.");
            if (dependencyObject != null && !associatedType.IsInstanceOfType(dependencyObject))
                throw new InvalidOperationException("Behavior cannot be attached to an object of type " + dependencyObject.GetType().Name + ".");

            associatedObject = dependencyObject;
            if (associatedObject != null)
                OnAttached();
        }

        protected virtual void OnAttached()
        {
        }

        protected virtual void OnDetaching()
        {
        }
    }

    /// <summary>
    /// A behaviour attached to an object of type T.
    /// </summary>
    public abstract class Behavior<T> : Behavior where T : DependencyObject
    {
        protected Behavior() : base(typeof(T))
        {
        }

        protected new T AssociatedObject
        {
            get { return (T)base.AssociatedObject; }
        }
    }
}

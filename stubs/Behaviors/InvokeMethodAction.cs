// Stand-in for Behaviors.InvokeMethodAction (Behaviors library): calls a method, public or not, on a target object.
using System;
using System.Linq;
using System.Reflection;
using Xamarin.Forms;

namespace Behaviors
{
    public class InvokeMethodAction : BindableObject, IAction
    {
        public static readonly BindableProperty MethodNameProperty =
            BindableProperty.Create(nameof(MethodName), typeof(string), typeof(InvokeMethodAction));

        public static readonly BindableProperty TargetObjectProperty =
            BindableProperty.Create(nameof(TargetObject), typeof(object), typeof(InvokeMethodAction));

        public string MethodName
        {
            get => (string)GetValue(MethodNameProperty);
            set => SetValue(MethodNameProperty, value);
        }

        /// <summary>The object whose method is called; the event's sender when not set.</summary>
        public object TargetObject
        {
            get => GetValue(TargetObjectProperty);
            set => SetValue(TargetObjectProperty, value);
        }

        /// <summary>
        /// Calls <see cref="MethodName"/>: an event-handler shaped method gets (sender, event arguments), a method
        /// without parameters gets nothing.
        /// </summary>
        public bool Execute(object sender, object parameter)
        {
            var target = TargetObject ?? sender;
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            var methods = target.GetType().GetMethods(flags).Where(m => m.Name == MethodName).ToArray();

            var handler = methods.FirstOrDefault(m => IsHandlerFor(m, sender, parameter));
            if (handler != null)
            {
                handler.Invoke(target, new[] { sender, parameter });
                return true;
            }

            var parameterless = methods.FirstOrDefault(m => m.GetParameters().Length == 0);
            if (parameterless != null)
            {
                parameterless.Invoke(target, null);
                return true;
            }

            throw new MissingMethodException(target.GetType().FullName, MethodName);
        }

        private static bool IsHandlerFor(MethodInfo method, object sender, object parameter)
        {
            var parameters = method.GetParameters();
            return parameters.Length == 2
                   && (sender == null || parameters[0].ParameterType.IsInstanceOfType(sender))
                   && (parameter == null || parameters[1].ParameterType.IsInstanceOfType(parameter));
        }
    }
}

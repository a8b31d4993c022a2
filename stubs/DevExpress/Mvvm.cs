// Stand-in for DevExpress.Xpf.Mvvm (DevExpress WPF 13.1): a delegate command and a messenger that delivers a
// message to the actions registered for its type and token.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace DevExpress.Xpf.Mvvm
{
    public partial class DelegateCommand<T> : ICommand
    {
        private readonly Action<T> execute;

        public DelegateCommand(Action<T> execute)
        {
            this.execute = execute;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            execute((T)parameter);
        }
    }

    public partial class Messenger
    {
        private static readonly Messenger defaultMessenger = new Messenger();

        /// <summary>
        /// Registrations here keep the recipient and action by strong reference and are never
        /// removed, unlike DevExpress's Messenger, which can hold recipients by weak reference and
        /// offers Unregister.
        /// </summary>
        private readonly List<Registration> registrations = new List<Registration>();

        public static Messenger Default
        {
            get { return defaultMessenger; }
        }

        public void Register<TMessage>(object recipient, object token, Action<TMessage> action)
        {
            Register(recipient, token, false, action);
        }

        /// <summary>With receiveInheritedMessagesToo, messages of types derived from TMessage are delivered too.</summary>
        public void Register<TMessage>(object recipient, object token, bool receiveInheritedMessagesToo, Action<TMessage> action)
        {
            lock (registrations)
            {
                registrations.Add(new Registration { Recipient = recipient, Token = token, MessageType = typeof(TMessage), Inherited = receiveInheritedMessagesToo, Action = m => action((TMessage)m) });
            }
        }

        public void Send<TMessage>(TMessage message, object token)
        {
            Send(message, null, token);
        }

        /// <summary>Delivers to registrations of the message's type and the same token; a non-null
        /// messageTargetType limits delivery to recipients of that type.</summary>
        public void Send<TMessage>(TMessage message, Type messageTargetType, object token)
        {
            List<Registration> targets;
            lock (registrations)
            {
                targets = registrations.Where(r => (r.MessageType == typeof(TMessage) || (r.Inherited && r.MessageType.IsAssignableFrom(typeof(TMessage)))) && Equals(r.Token, token)
                    && (messageTargetType == null || messageTargetType.IsInstanceOfType(r.Recipient))).ToList();
            }
            foreach (Registration registration in targets)
            {
                registration.Action(message);
            }
        }

        private class Registration
        {
            public object Recipient;
            public object Token;
            public Type MessageType;
            public bool Inherited;
            public Action<object> Action;
        }
    }

    public static partial class MessengerExtensions
    {
        public static void Send<TMessage>(this Messenger messenger, TMessage message, object token)
        {
            messenger.Send(message, null, token);
        }
    }
}

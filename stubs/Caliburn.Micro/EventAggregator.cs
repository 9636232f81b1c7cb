// Stand-in for Caliburn.Micro, which NuGet here does not serve (non-UI part: no WPF type, so view models load under Mono).
// A message reaches every subscriber that handles its type; it is delivered on the publishing thread,
// which for this program is the UI thread (a button's click).
using System.Collections.Generic;
using System.Linq;

namespace Caliburn.Micro
{
    public interface IHandle<in TMessage>
    {
        void Handle(TMessage _message);
    }

    public interface IEventAggregator
    {
        void Subscribe(object _subscriber);
        void PublishOnUIThread<TMessage>(TMessage _message);
    }

    public class EventAggregator : IEventAggregator
    {
        private readonly List<object> subscribers = new List<object>();

        public void Subscribe(object _subscriber)
        {
            if (!subscribers.Contains(_subscriber))
            {
                subscribers.Add(_subscriber);
            }
        }

        public void PublishOnUIThread<TMessage>(TMessage _message)
        {
            subscribers.OfType<IHandle<TMessage>>().ToList().ForEach(x => x.Handle(_message));
        }
    }
}

/*
 * Observers register with an Observable through the RegisterForObservation extension, because
 * AddObserver is internal. NotifyObservers then calls each observer's OnObservedChanged.
 */
using System.Collections.Generic;

namespace DallaVo.Observation
{
    public interface IObserver
    {
        void OnObservedChanged();
    }

    /// <summary>
    /// Tells its observers of each change.
    /// </summary>
    public abstract class Observable
    {
        private readonly List<IObserver> observers = new List<IObserver>();

        internal void AddObserver(IObserver observer)
        {
            // Registering an observer twice keeps one entry, so it is told of each change once.
            if (!observers.Contains(observer))
                observers.Add(observer);
        }

        protected void NotifyObservers()
        {
            // The loop runs over a copy, so an observer added during a callback does not break it.
            // The new observer is first told of the next change.
            foreach (IObserver observer in observers.ToArray())
                observer.OnObservedChanged();
        }
    }

    public static class ObservationExtensions
    {
        /// <summary>
        /// Registering twice keeps one registration.
        /// </summary>
        public static void RegisterForObservation(this IObserver observer, Observable observable)
        {
            observable.AddObserver(observer);
        }
    }
}

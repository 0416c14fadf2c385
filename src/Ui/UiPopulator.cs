using DallaVo.Observation;
using UnityEngine;

namespace DallaVo.Ui
{
    /// <summary>
    /// Shows a UiDataStorageNode on screen. Setup runs on enabling, and again each frame until it
    /// succeeds; then Refresh runs on each observed change, or each frame without observers.
    /// </summary>
    public abstract class UiPopulator : MonoBehaviour, IObserver
    {
        /// <summary>
        /// The data's value when it was set, else the default; tells its observers of each change.
        /// </summary>
        public class EnumerationValue<T> : Observable, IObserver
        {
            private readonly UiDataStorageValue<T> data;
            private readonly T defaultValue;

            public EnumerationValue(UiDataStorageValue<T> data, T defaultValue)
            {
                this.data = data;
                this.defaultValue = defaultValue;
                this.RegisterForObservation(data);
            }

            public T Value
            {
                get { return data.HasValue ? data.Value : defaultValue; }
            }

            public void OnObservedChanged()
            {
                NotifyObservers();
            }
        }

        public class BooleanValue : EnumerationValue<bool>
        {
            public BooleanValue(UiDataStorageValue<bool> data, bool defaultValue) : base(data, defaultValue)
            {
            }
        }

        private bool isSetup;

        public abstract UiDataStorageNode Node { get; }

        protected virtual bool useObservers
        {
            get { return false; }
        }

        public abstract void Register(UiDataStorageNode node);
        protected abstract bool Setup();
        protected abstract void Refresh();

        protected virtual void RegisterObservers()
        {
        }

        protected virtual void UnregisterObservers()
        {
        }

        public void OnObservedChanged()
        {
            Refresh();
        }

        private void OnEnable()
        {
            TrySetup();
        }

        private void Update()
        {
            if (!isSetup)
                TrySetup();
            else if (!useObservers)
                Refresh();
        }

        private void OnDisable()
        {
            if (isSetup && useObservers)
                UnregisterObservers();
        }

        private void TrySetup()
        {
            isSetup = Setup();
            if (isSetup)
            {
                if (useObservers)
                    RegisterObservers();
                Refresh();
            }
        }
    }
}

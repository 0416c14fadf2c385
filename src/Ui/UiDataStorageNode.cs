using DallaVo.Observation;
using UnityEngine;

namespace DallaVo.Ui
{
    /// <summary>
    /// The data behind one screen element, which a UiPopulator shows.
    /// </summary>
    public abstract class UiDataStorageNode
    {
    }

    /// <summary>
    /// Hears of each node added to or removed from a UiDataStorageNodeList.
    /// </summary>
    public abstract class UiDataStorageNodeListOrder
    {
        public abstract void AddNode(UiDataStorageNode node);
        public abstract void RemoveNode(UiDataStorageNode node);
    }

    /// <summary>
    /// A value of a node: whether it was set, and observers told of each change.
    /// </summary>
    public class UiDataStorageValue<T> : Observable
    {
        private T value;

        public bool HasValue { get; private set; }

        public T Value
        {
            get { return value; }
            set
            {
                this.value = value;
                HasValue = true;
                NotifyObservers();
            }
        }
    }

    public class BooleanValue : UiDataStorageValue<bool>
    {
    }

    public class TextAnchorValue : UiDataStorageValue<TextAnchor>
    {
    }
}

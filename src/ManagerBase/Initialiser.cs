using System.Collections.Generic;
using UnityEngine;

namespace DallaVo.ManagerBase
{
    public class Initialiser : MonoBehaviour
    {
        private readonly List<Manager> managers = new List<Manager>();

        /// <summary>
        /// Returns the one T on this GameObject, adding and initialising it on the first call.
        /// </summary>
        public T AcquireManager<T>() where T : Manager, new()
        {
            T manager = GetComponent<T>();
            if (manager == null)
            {
                manager = gameObject.AddComponent<T>();
                managers.Add(manager);
                manager.Initialise(this);
            }

            return manager;
        }

        private void OnDestroy()
        {
            foreach (Manager manager in managers)
                manager.Shutdown();
        }
    }
}

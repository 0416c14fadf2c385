/*
 * A Unity asset that holds an export path and an indentation flag, and runs a callback registered
 * at runtime when exported.
 */
using System;
using DallaVo.Debugging;
using DallaVo.Helper;
using DallaVo.Io;
using DallaVo.Io.Path;
using UnityEngine;

namespace DallaVo.Json
{
    public class DataStorageExportAsset : UnityScriptableObject
    {
        [SerializeField]
        private string tempExportPath;
        [SerialiseIgnore]
        public SystemPath exportPath => string.IsNullOrEmpty(tempExportPath) ? null : new SystemPath(tempExportPath);

        public bool indented;
        /// <summary>
        /// Set only through SetExportAction; it is not a serialised field.
        /// </summary>
        private Action<bool> exportAction;
        
        public void SetExportAction(Action<bool> action)
        {
            exportAction = action;
        }
        
        public void Export()
        {
            // Requires SetExportAction to have been called first; otherwise exportAction is null
            // here.
            exportAction(indented);
        }
    }
}

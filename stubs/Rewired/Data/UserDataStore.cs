// Stand-in for Rewired's UserDataStore base: ReInput attaches the scene's store once and calls OnInitialize, where the game's store loads its saved maps.
using Rewired;
using UnityEngine;

namespace Rewired.Data
{
    public abstract class UserDataStore : MonoBehaviour
    {
        public abstract void Save();
        public abstract void SaveControllerData(int playerId, ControllerType controllerType, int controllerId);
        public abstract void SaveControllerData(ControllerType controllerType, int controllerId);
        public abstract void SavePlayerData(int playerId);
        public abstract void SaveInputBehavior(int playerId, int behaviorId);
        public abstract void Load();
        public abstract void LoadControllerData(int playerId, ControllerType controllerType, int controllerId);
        public abstract void LoadControllerData(ControllerType controllerType, int controllerId);
        public abstract void LoadPlayerData(int playerId);
        public abstract void LoadInputBehavior(int playerId, int behaviorId);
        public abstract void SaveControllerMap(int playerId, ControllerMap controllerMap);
        public abstract ControllerMap LoadControllerMap(int playerId, ControllerIdentifier controllerIdentifier, int categoryId, int layoutId);

        protected abstract void OnInitialize();
        /// <summary>
        /// This stub never calls the three controller handlers. Rewired calls them on the data
        /// store as controllers connect, are about to disconnect and disconnect.
        /// </summary>
        protected abstract void OnControllerConnected(ControllerStatusChangedEventArgs args);
        protected abstract void OnControllerPreDisconnect(ControllerStatusChangedEventArgs args);
        protected abstract void OnControllerDisconnected(ControllerStatusChangedEventArgs args);

        internal void Initialize() => OnInitialize();

        protected void Start() => ReInput.AttachUserDataStore(this);
    }
}

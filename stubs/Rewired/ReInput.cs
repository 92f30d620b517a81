// Stand-in for Rewired's ReInput: starts on first use with the players, keyboard, mouse and default maps of DefaultInput, and updates them each frame.
using System;
using System.Collections.Generic;
using System.Linq;
using Rewired.Data;
using UnityEngine;

namespace Rewired
{
    public class InputAction
    {
        public int id;
        public string name;
        public int categoryId;
        public InputActionType type;
    }

    public class InputCategory
    {
        public int id;
        public string name;
    }

    public class InputBehavior
    {
        public int id;

        /// <summary>
        /// The text is fixed and the import ignores its argument, so no behavior settings are saved
        /// or restored. Rewired serializes the behavior's settings.
        /// </summary>
        public string ToJsonString() => "{}";
        public void ImportJsonString(string json) { }
    }

    [DefaultExecutionOrder(-10000)]
    internal class ReInputUpdater : MonoBehaviour
    {
        void Update() => ReInput.Tick(this);
    }

    public static class ReInput
    {
        static bool ready;
        static ReInputUpdater updater;
        static UserDataStore store;
        static readonly List<Player> allPlayers = new List<Player>();
        static Keyboard keyboard;
        static Mouse mouse;
        internal static readonly List<InputMapper> listening = new List<InputMapper>();
        static readonly PlayerHelper playerHelper = new PlayerHelper();
        static readonly ControllerHelper controllerHelper = new ControllerHelper();
        static readonly MappingHelper mappingHelper = new MappingHelper();

        /// <summary>
        /// This stub never raises these three events. Rewired raises them as controllers connect
        /// and disconnect.
        /// </summary>
        public static event Action<ControllerStatusChangedEventArgs> ControllerConnectedEvent;
        public static event Action<ControllerStatusChangedEventArgs> ControllerPreDisconnectEvent;
        public static event Action<ControllerStatusChangedEventArgs> ControllerDisconnectedEvent;

        public static PlayerHelper players { get { Start(); return playerHelper; } }
        public static ControllerHelper controllers { get { Start(); return controllerHelper; } }
        public static MappingHelper mapping { get { Start(); return mappingHelper; } }
        public static UserDataStore userDataStore { get { Start(); return store; } }

        static void Start()
        {
            if (ready)
            {
                if (updater == null)
                {
                    GameObject go = new GameObject("Rewired Input Manager");
                    UnityEngine.Object.DontDestroyOnLoad(go);
                    updater = go.AddComponent<ReInputUpdater>();
                }
                return;
            }
            ready = true;
            keyboard = new Keyboard();
            mouse = new Mouse();
            allPlayers.AddRange(DefaultInput.Players.Select(p => new Player(p.id, p.name)));
            Player first = allPlayers.First(p => p.id == 0);
            first.controllers.AddController(keyboard, false);
            first.controllers.AddController(mouse, false);
            Start();
            UserDataStore found = UnityEngine.Object.FindObjectOfType<UserDataStore>();
            if (found != null)
                AttachUserDataStore(found);
        }

        // The store loads the saved maps when it is attached: at start if it exists then, else when it starts.
        internal static void AttachUserDataStore(UserDataStore dataStore)
        {
            Start();
            if (store != null)
                return;
            store = dataStore;
            store.Initialize();
        }

        // Host hook for tests: forgets players, maps, listeners and the data store, as a new program start would.
        public static void Reset()
        {
            if (updater != null)
                UnityEngine.Object.Destroy(updater.gameObject);
            updater = null;
            ready = false;
            store = null;
            allPlayers.Clear();
            listening.Clear();
            ControllerConnectedEvent = ControllerPreDisconnectEvent = ControllerDisconnectedEvent = null;
        }

        internal static void Tick(ReInputUpdater from)
        {
            if (from != updater)
                return;
            foreach (Player p in allPlayers)
                p.Refresh();
            foreach (InputMapper m in listening.ToArray())
                m.Poll();
            foreach (Player p in allPlayers.ToArray())
                p.RaiseEvents();
        }

        public class PlayerHelper
        {
            public Player GetPlayer(int playerId) => allPlayers.FirstOrDefault(p => p.id == playerId);
            public IList<Player> AllPlayers => allPlayers.ToList();
            public IList<Player> Players => GetPlayers(false);
            public IList<Player> GetPlayers(bool includeSystemPlayer) => allPlayers.Where(p => includeSystemPlayer || p.id != DefaultInput.Players[0].id).ToList();
        }

        public class ControllerHelper
        {
            /// <summary>
            /// Joysticks are never reported here: the count is 0, the list is empty and every
            /// lookup gives null, unlike Rewired, which returns connected joysticks.
            /// </summary>
            public int joystickCount => 0;
            public IList<Joystick> Joysticks => Array.Empty<Joystick>();
            public Joystick GetJoystick(int joystickId) => null;

            public Controller GetController(ControllerType controllerType, int controllerId) =>
                controllerId != 0 ? null : controllerType == ControllerType.Keyboard ? keyboard : controllerType == ControllerType.Mouse ? mouse : null;
        }

        public class MappingHelper
        {
            public IEnumerable<InputAction> Actions => DefaultInput.Actions.Select(a => new InputAction
            {
                id = a.id, name = a.name, categoryId = a.category, type = DefaultInput.IsAxis(a.bindings) ? InputActionType.Axis : InputActionType.Button,
            });

            public IEnumerable<InputAction> ActionsInCategory(int categoryId) => Actions.Where(a => a.categoryId == categoryId);

            public InputCategory GetMapCategory(int categoryId) =>
                categoryId >= 0 && categoryId < DefaultInput.Categories.Length ? new InputCategory { id = categoryId, name = DefaultInput.Categories[categoryId] } : null;

            internal InputAction GetAction(int actionId) => Actions.FirstOrDefault(a => a.id == actionId);
            internal InputAction GetAction(string name) => Actions.FirstOrDefault(a => a.name == name);

            /// <summary>
            /// This stub has no Input Behaviors, so lookups give null or an empty list. Rewired
            /// returns the behaviors defined for the player.
            /// </summary>
            public InputBehavior GetInputBehavior(int playerId, int behaviorId) => null;
            public IList<InputBehavior> GetInputBehaviors(int playerId) => Array.Empty<InputBehavior>();

            public ControllerMap GetControllerMapInstance(ControllerIdentifier controllerIdentifier, int categoryId, int layoutId) =>
                DefaultInput.CreateMap(controllerIdentifier.controllerType, categoryId, layoutId);

            /// <summary>
            /// Always null in this stub. Rewired builds the joystick's default map for the category
            /// and layout.
            /// </summary>
            public JoystickMap GetJoystickMapInstance(Joystick joystick, int categoryId, int layoutId) => null;
        }
    }
}

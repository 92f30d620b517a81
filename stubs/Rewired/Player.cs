// Stand-in for Rewired's Player: its controllers and maps, and action values read once a frame through its enabled maps.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Rewired
{
    public enum UpdateLoopType { Update }
    public enum InputActionEventType { Update }

    public struct InputActionEventData
    {
        readonly Player player;
        public readonly int actionId;

        internal InputActionEventData(Player player, int actionId)
        {
            this.player = player;
            this.actionId = actionId;
        }

        public float GetAxis() => player.State(actionId).axis;
        public bool GetButtonDown() => player.GetButtonDown(actionId);
        public bool GetButtonUp() => player.GetButtonUp(actionId);
        public bool GetNegativeButtonDown() { Player.ActionState s = player.State(actionId); return s.neg && !s.prevNeg; }
        public bool GetNegativeButtonUp() { Player.ActionState s = player.State(actionId); return !s.neg && s.prevNeg; }
    }

    public class ControllerMapSaveData
    {
        public ControllerMap map;
    }

    public class PlayerSaveData
    {
        public int playerId;
        public IEnumerable<ControllerMapSaveData> AllControllerMapSaveData;
    }

    public class Player
    {
        internal class ActionState
        {
            public float axis, buttons, axes;
            public bool pos, neg, prevPos, prevNeg;
        }

        static readonly ActionState None = new ActionState();

        readonly Dictionary<int, ActionState> states = new Dictionary<int, ActionState>();
        readonly List<Action<InputActionEventData>> eventDelegates = new List<Action<InputActionEventData>>();
        Controller lastActive;

        public readonly int id;
        public readonly string name;
        public readonly string descriptiveName;
        /// <summary>
        /// Nothing in this stub reads isPlaying, so a Player set to false still gets input. In
        /// Rewired a Player that is not playing receives no input.
        /// </summary>
        public bool isPlaying = true;
        public readonly ControllerHelper controllers;

        internal Player(int id, string name)
        {
            this.id = id;
            this.name = name;
            descriptiveName = name;
            controllers = new ControllerHelper(this);
        }

        internal ActionState State(int actionId) => states.TryGetValue(actionId, out ActionState s) ? s : None;

        // Runs once a frame, before the scripts' Update (ReInput.Tick).
        internal void Refresh()
        {
            foreach (ActionState s in states.Values)
            {
                s.prevPos = s.pos;
                s.prevNeg = s.neg;
                s.buttons = s.axes = 0f;
                s.pos = s.neg = false;
            }
            foreach (ControllerMap map in controllers.maps.all)
            {
                Controller controller = map.enabled ? controllers.Find(map.controllerType, map.controllerId) : null;
                if (controller == null)
                    continue;
                foreach (ActionElementMap e in map.elementMaps)
                {
                    float v = controller.Read(e);
                    if (v == 0f)
                        continue;
                    lastActive = controller;
                    if (e.axisContribution == Pole.Negative != e.invert)
                        v = -v;
                    if (!states.TryGetValue(e.actionId, out ActionState s))
                        states[e.actionId] = s = new ActionState();
                    if (e.elementType == ControllerElementType.Button)
                        s.buttons += v;
                    else
                        s.axes += v;
                    if (v > 0f)
                        s.pos = true;
                    else
                        s.neg = true;
                }
            }
            foreach (ActionState s in states.Values)
                s.axis = Mathf.Clamp(s.buttons, -1f, 1f) + s.axes;
        }

        public bool GetButton(int actionId) => State(actionId).pos;
        public float GetAxis(int actionId) => State(actionId).axis;
        public bool GetButtonDown(int actionId) { ActionState s = State(actionId); return s.pos && !s.prevPos; }
        public bool GetNegativeButtonDown(int actionId) { ActionState s = State(actionId); return s.neg && !s.prevNeg; }
        public bool GetButtonUp(int actionId) { ActionState s = State(actionId); return !s.pos && s.prevPos; }
        public bool GetButtonDown(string actionName) => ReInput.mapping.GetAction(actionName) is InputAction a && GetButtonDown(a.id);
        public bool GetButtonUp(string actionName) => ReInput.mapping.GetAction(actionName) is InputAction a && GetButtonUp(a.id);
        public float GetAxis(string actionName) => ReInput.mapping.GetAction(actionName) is InputAction a ? State(a.id).axis : 0f;
        /// <summary>
        /// In this stub the raw value is the same as GetAxis. Rewired's raw value skips the Input
        /// Behavior's sensitivity and dead zone.
        /// </summary>
        public float GetAxisRaw(int actionId) => GetAxis(actionId);
        public float GetAxisRaw(string actionName) => GetAxis(actionName);

        public bool GetAnyButton() => states.Values.Any(s => s.pos || s.neg);
        public bool GetAnyButtonDown() => states.Values.Any(s => s.pos && !s.prevPos || s.neg && !s.prevNeg);

        /// <summary>
        /// The update loop and event type are ignored here, and each delegate is called for every
        /// action on every frame. Rewired uses both arguments to choose when to call the delegate.
        /// </summary>
        public void AddInputEventDelegate(Action<InputActionEventData> callback, UpdateLoopType updateLoop, InputActionEventType eventType) => eventDelegates.Add(callback);
        public void RemoveInputEventDelegate(Action<InputActionEventData> callback) => eventDelegates.RemoveAll(d => d == callback);

        internal void RaiseEvents()
        {
            if (eventDelegates.Count == 0)
                return;
            foreach (var action in DefaultInput.Actions)
                foreach (Action<InputActionEventData> d in eventDelegates.ToArray())
                    d(new InputActionEventData(this, action.id));
        }

        /// <summary>
        /// userAssignableMapsOnly is ignored, and every map is saved. In Rewired the flag keeps
        /// only the maps marked user-assignable.
        /// </summary>
        public PlayerSaveData GetSaveData(bool userAssignableMapsOnly) => new PlayerSaveData
        {
            playerId = id,
            AllControllerMapSaveData = controllers.maps.all.Select(m => new ControllerMapSaveData { map = m }).ToList(),
        };

        public class ControllerHelper
        {
            readonly Player player;
            readonly List<Controller> list = new List<Controller>();
            public readonly MapHelper maps;

            internal ControllerHelper(Player player)
            {
                this.player = player;
                maps = new MapHelper(player);
            }

            public IEnumerable<Controller> Controllers => list;
            /// <summary>
            /// This stub never lists joysticks: the count is fixed at 0 and the list is empty,
            /// where Rewired reports the joysticks assigned to the player.
            /// </summary>
            public int joystickCount => 0;
            public IList<Joystick> Joysticks => Array.Empty<Joystick>();

            internal Controller Find(ControllerType type, int id) => list.FirstOrDefault(c => c.type == type && c.id == id);

            public T GetController<T>(int controllerId) where T : Controller => list.OfType<T>().FirstOrDefault(c => c.id == controllerId);

            public Controller GetLastActiveController() => player.lastActive ?? list.FirstOrDefault();

            // A newly assigned controller gets the player's default maps, one per category, all enabled.
            public void AddController(Controller controller, bool removeFromOtherPlayers)
            {
                if (removeFromOtherPlayers)
                    foreach (Player other in ReInput.players.AllPlayers)
                        if (other != player)
                            other.controllers.Remove(controller);
                if (list.Contains(controller))
                    return;
                list.Add(controller);
                foreach (int categoryId in DefaultInput.Actions.Select(a => a.category).Distinct())
                    maps.LoadMap(controller.type, controller.id, categoryId, 0);
            }

            internal void Remove(Controller controller)
            {
                if (list.Remove(controller))
                    maps.ClearMapsForController(controller.type, controller.id, false);
            }

            public class MapHelper
            {
                readonly Player player;
                internal readonly List<ControllerMap> all = new List<ControllerMap>();
                public readonly ControllerMapLayoutManager layoutManager = new ControllerMapLayoutManager();

                internal MapHelper(Player player) => this.player = player;

                public IEnumerable<ControllerMap> GetMaps(ControllerType controllerType, int controllerId) =>
                    all.Where(m => m.controllerType == controllerType && m.controllerId == controllerId).ToList();

                public void AddMap(ControllerType controllerType, int controllerId, ControllerMap map)
                {
                    all.RemoveAll(m => m.controllerType == controllerType && m.controllerId == controllerId && m.categoryId == map.categoryId && m.layoutId == map.layoutId);
                    map.controllerId = controllerId;
                    map.ownerId = player.id;
                    all.Add(map);
                }

                public void LoadMap(ControllerType controllerType, int controllerId, int categoryId, int layoutId, bool startEnabled = true)
                {
                    ControllerMap map = DefaultInput.CreateMap(controllerType, categoryId, layoutId);
                    if (map == null)
                        return;
                    map.enabled = startEnabled;
                    AddMap(controllerType, controllerId, map);
                }

                // A negative category id stands for every category.
                public void SetMapsEnabled(bool state, ControllerType controllerType, int categoryId)
                {
                    foreach (ControllerMap m in all)
                        if (m.controllerType == controllerType && (categoryId < 0 || m.categoryId == categoryId))
                            m.enabled = state;
                }

                public void SetAllMapsEnabled(bool state) => all.ForEach(m => m.enabled = state);

                /// <summary>
                /// userAssignableOnly is ignored here, and every map of the type is removed. In
                /// Rewired the flag limits removal to user-assignable maps.
                /// </summary>
                public void ClearMaps(ControllerType controllerType, bool userAssignableOnly) => all.RemoveAll(m => m.controllerType == controllerType);

                public void ClearMapsForController(ControllerType controllerType, int controllerId, bool userAssignableOnly) =>
                    all.RemoveAll(m => m.controllerType == controllerType && m.controllerId == controllerId);
            }
        }
    }

    public class ControllerMapLayoutManager
    {
        /// <summary>
        /// Empty in this stub. Rewired applies the layout manager's rules to the player's maps.
        /// </summary>
        public void Apply() { }
    }
}

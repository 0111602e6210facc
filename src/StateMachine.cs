/*
 * Exposes a state machine component to scripts: the counts of states and variables, the current
 * and start states, and a way to set a named bool variable, all answered by internal calls in the
 * hosting runtime. State and StateVariable have no members here, so scripts get back handles whose
 * data stays on the runtime side.
 */
using System;
using System.Runtime.CompilerServices;



namespace LossScriptsTypes
{
    public sealed class StateMachine : Component
    {
        #region Get method extern calls
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static Array  GetStates_StateMachine(StateMachine stateMachine);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static State  GetState_StateMachine(StateMachine stateMachine, uint id);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static ulong  GetStateCount_StateMachine(StateMachine stateMachine);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static uint GetCurrentStateID_StateMachine(StateMachine stateMachine);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static uint GetStartStateID_StateMachine(StateMachine stateMachine);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static Array GetVars_StateMachine(StateMachine stateMachine);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static StateVariable GetVarByID_StateMachine(StateMachine stateMachine, uint id);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static StateVariable GetVarByName_StateMachine(StateMachine stateMachine, string variableName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static ulong GetVarCount_StateMachine(StateMachine stateMachine);
        #endregion
        #region Set method extern calls
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static void SetVar_StateMachine(StateMachine stateMachine, string varName, bool value);
        #endregion
        #region Properties
        /// <summary>
        /// Counts are ulong while state ids are uint, so a count cannot be passed back as an id
        /// without a cast.
        /// </summary>
        public ulong stateCount { get { return GetStateCount_StateMachine(this); } }
        public ulong variableCount { get { return GetVarCount_StateMachine(this); } }
        /// <summary>
        /// Each read makes two calls. The runtime first returns the current state's id, say 3, and
        /// that id is then passed to GetState_StateMachine to fetch the State; a second read
        /// repeats both calls.
        /// </summary>
        public State currentState { get { return GetState_StateMachine(this, GetCurrentStateID_StateMachine(this)); } }
        public State startState { get { return GetState_StateMachine(this, GetStartStateID_StateMachine(this)); } }
        
        #endregion

        #region Set variable methods
        /// <summary>
        /// Only bool values can be set through this method, and the variable is matched by name on
        /// the runtime side.
        /// </summary>
        public void SetVariable(string varName, bool value)
        {
            SetVar_StateMachine(this, varName, value);
        }

        #endregion
    }
}

namespace LossScriptsTypes
{
    /// <summary>
    /// A state of the engine's state machine.
    /// </summary>
    public sealed class State
    {
    }

    /// <summary>
    /// A variable of the engine's state machine.
    /// </summary>
    public sealed class StateVariable
    {
    }
}

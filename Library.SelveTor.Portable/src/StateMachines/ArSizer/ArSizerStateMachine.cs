/*
 * Wraps a Stateless machine over ArSizerState. It starts in Initial and moves through Started and
 * FindingPlane to SurfaceFound, and then BoxAnchored. FindingSurface is reachable from
 * SurfaceFound or BoxAnchored. Entering any state but Initial calls the matching IArSizerEvent
 * handler, so the context given at construction carries every side effect. Callers change state
 * only through Transition.
 */
using Microsoft.AppCenter.Analytics;
using Stateless;
using Library.SelveTor.Portable.Models;
using Library.SelveTor.Portable.Interfaces;

namespace Library.SelveTor.Portable.StateMachines.ArSizer
{
    public class ArSizerStateMachine
    {
        readonly StateMachine<ArSizerState, ArSizerTrigger> _stateMachine;

        public ArSizerState Current
        {
            get
            {
                return _stateMachine.State;
            }
        }
        
        public ArSizerStateMachine( IArSizerEvent eventContext )
        {
            // Construction only sets the initial state; no entry handler runs until a trigger
            // fires.
            _stateMachine = new StateMachine<ArSizerState, ArSizerTrigger>(ArSizerState.Initial);

            _stateMachine.Configure(ArSizerState.Initial)
                .Permit(ArSizerTrigger.Startup, ArSizerState.Started);

            _stateMachine.Configure(ArSizerState.Started)
                .Permit(ArSizerTrigger.PlaneDetection, ArSizerState.FindingPlane)
                .OnEntry(eventContext.OnStarted);

            // FindingPlane leaves only on SurfaceFound.
            _stateMachine.Configure(ArSizerState.FindingPlane)
                .Permit(ArSizerTrigger.SurfaceFound, ArSizerState.SurfaceFound)
                .OnEntry(eventContext.OnPlaneDetection);

            _stateMachine.Configure(ArSizerState.FindingSurface)
                .Permit(ArSizerTrigger.SurfaceFound, ArSizerState.SurfaceFound)
                .OnEntry(eventContext.OnFindingSurface);

            _stateMachine.Configure(ArSizerState.SurfaceFound)
                .Permit(ArSizerTrigger.AnchorBox, ArSizerState.BoxAnchored)
                .Permit(ArSizerTrigger.FindASurface , ArSizerState.FindingSurface)
                .OnEntry(eventContext.OnSurfaceFound);

            // Going from BoxAnchored back to SurfaceFound runs OnSurfaceFound again.
            _stateMachine.Configure(ArSizerState.BoxAnchored)
                .Permit(ArSizerTrigger.SurfaceFound, ArSizerState.SurfaceFound)
                .Permit(ArSizerTrigger.FindASurface, ArSizerState.FindingSurface)
                .OnEntry(eventContext.OnBoxAnchored);
        }

        /// <summary>
        /// Checking CanFire first makes a trigger the current state does not permit return false
        /// instead of Fire throwing InvalidOperationException. For example, a second Startup while
        /// in Started returns false. On success the entry handler has already run when this
        /// returns.
        /// </summary>
        public bool Transition(ArSizerTrigger trigger)
        {
            if (!_stateMachine.CanFire(trigger))
                return false;

            _stateMachine.Fire(trigger);

            return true;
        }
    }


}

using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.StateMachines.ArSizer;
using Xunit;

namespace SelveTor.Tests.Portable
{
    /// <summary>
    /// The sizer refuses triggers that its current state does not permit, and calls exactly one
    /// handler on entering each state.
    /// </summary>
    public class ArSizerStateMachineTests
    {
        /// <summary>
        /// Keeps the handler names in the order they were called, so tests can check both which
        /// handlers ran and their sequence.
        /// </summary>
        private sealed class RecordingEvents : IArSizerEvent
        {
            public List<string> Calls { get; } = new List<string>();
            public void OnStarted() => Calls.Add(nameof(OnStarted));
            public void OnPlaneDetection() => Calls.Add(nameof(OnPlaneDetection));
            public void OnFindingSurface() => Calls.Add(nameof(OnFindingSurface));
            public void OnSurfaceFound() => Calls.Add(nameof(OnSurfaceFound));
            public void OnBoxAnchored() => Calls.Add(nameof(OnBoxAnchored));
        }

        [Fact]
        public void SizingFlowRunsEachStatesHandlerOnEntry()
        {
            var events = new RecordingEvents();
            var machine = new ArSizerStateMachine(events);

            // The normal path runs Initial, then Startup, PlaneDetection, SurfaceFound and
            // AnchorBox. Each step calls only the handler of the state it enters.
            Assert.Equal(ArSizerState.Initial, machine.Current);
            Assert.True(machine.Transition(ArSizerTrigger.Startup));
            Assert.True(machine.Transition(ArSizerTrigger.PlaneDetection));
            Assert.True(machine.Transition(ArSizerTrigger.SurfaceFound));
            Assert.True(machine.Transition(ArSizerTrigger.AnchorBox));

            Assert.Equal(ArSizerState.BoxAnchored, machine.Current);
            Assert.Equal(new[] { "OnStarted", "OnPlaneDetection", "OnSurfaceFound", "OnBoxAnchored" }, events.Calls);
        }

        [Theory]
        [InlineData(ArSizerTrigger.AnchorBox)]
        [InlineData(ArSizerTrigger.SurfaceFound)]
        [InlineData(ArSizerTrigger.SelectABox)]
        public void UnpermittedTriggerIsRefusedWithoutSideEffects(ArSizerTrigger trigger)
        {
            var events = new RecordingEvents();
            var machine = new ArSizerStateMachine(events);

            // A refused trigger returns false, stays in Initial and calls no handler.
            Assert.False(machine.Transition(trigger));

            Assert.Equal(ArSizerState.Initial, machine.Current);
            Assert.Empty(events.Calls);
        }

        [Fact]
        public void AnchoredBoxCanLookForANewSurfaceAndBeReanchored()
        {
            var events = new RecordingEvents();
            var machine = new ArSizerStateMachine(events);
            machine.Transition(ArSizerTrigger.Startup);
            machine.Transition(ArSizerTrigger.PlaneDetection);
            machine.Transition(ArSizerTrigger.SurfaceFound);
            machine.Transition(ArSizerTrigger.AnchorBox);
            // Cleared so that only the calls made after anchoring are checked.
            events.Calls.Clear();

            // From BoxAnchored, plane detection is refused, but looking for a new surface is
            // allowed.
            Assert.False(machine.Transition(ArSizerTrigger.PlaneDetection));
            Assert.True(machine.Transition(ArSizerTrigger.FindASurface));
            Assert.Equal(ArSizerState.FindingSurface, machine.Current);
            Assert.True(machine.Transition(ArSizerTrigger.SurfaceFound));
            Assert.True(machine.Transition(ArSizerTrigger.AnchorBox));
            // SurfaceFound is permitted straight from BoxAnchored, without passing through
            // FindingSurface again.
            Assert.True(machine.Transition(ArSizerTrigger.SurfaceFound));

            Assert.Equal(ArSizerState.SurfaceFound, machine.Current);
            Assert.Equal(new[] { "OnFindingSurface", "OnSurfaceFound", "OnBoxAnchored", "OnSurfaceFound" }, events.Calls);
        }
    }
}

/*
 * Checks StateService's model and its XML form. Machine builds the three-state machine that
 * ControlTests also uses. SavedFileReloads writes it to a temp file and reads it back. Two further
 * tests check that duplicate names and transitions to unknown states are rejected, both through
 * AddState and through the XML setter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using MidaRio;
using Xunit;

namespace Tests.MidaRio
{
    public class StateServiceTests
    {
        // Draft -Submit-> Review, Review -Reject(demote)-> Draft, Review -Approve-> Done; starts in Draft.
        internal static StateService Machine()
        {
            var service = new StateService();
            StateItem draft = service.AddState("Draft", "");
            StateItem review = service.AddState("Review", "");
            StateItem done = service.AddState("Done", "");
            // Each transition is keyed by its verb in its state's Transitions, and To holds the
            // target StateItem object itself, so loading has to rebuild these references from
            // names.
            draft.Transitions.Add("Submit", new StateTransition { Verb = "Submit", To = review });
            review.Transitions.Add("Reject", new StateTransition { Verb = "Reject", To = draft, TransitionType = TransitionTypes.Demote });
            review.Transitions.Add("Approve", new StateTransition { Verb = "Approve", To = done });
            service.InitialState = draft;
            return service;
        }

        [Fact]
        public void SavedFileReloads()
        {
            StateService service = Machine();
            // With no name given, AddState starts at "State" and adds a number once that name is
            // taken, giving "State 1" next.
            Assert.Equal("State", service.AddState().Name);
            Assert.Equal("State 1", service.AddState().Name);
            // The file name is fixed, so each run overwrites the previous file.
            string file = Path.Combine(Path.GetTempPath(), "MidaRioTests.xml");
            service.Save(file);

            var loaded = new StateService();
            loaded.Load(file);
            Assert.Equal(service.XML, loaded.XML);
            Assert.Equal("Draft", loaded.InitialState.Name);
            // Assert.Same requires the loaded transition to point at the very StateItem held in
            // States, not at a separate object with the same name.
            Assert.Same(loaded.States["Draft"], loaded.States["Review"].Transitions["Reject"].To);
            Assert.Equal(TransitionTypes.Demote, loaded.States["Review"].Transitions["Reject"].TransitionType);
        }

        [Fact]
        public void DuplicateStateNameThrows()
        {
            StateService service = Machine();
            Assert.Throws<ArgumentException>(() => service.AddState("Draft", ""));
            // The XML setter throws the same ArgumentException as AddState when two states share a
            // name.
            Assert.Throws<ArgumentException>(() => service.XML = "<StateMachine><State Name='A' /><State Name='A' /></StateMachine>");
        }

        [Fact]
        public void TransitionToUnknownStateFailsToLoad()
        {
            var service = new StateService();
            // The transition names a state that does not exist; loading surfaces this as
            // KeyNotFoundException, the exception a dictionary lookup throws.
            Assert.Throws<KeyNotFoundException>(() => service.XML =
                "<StateMachine><State Name='A'><Transition Verb='Go' Type='1' ToState='Nowhere' /></State></StateMachine>");
        }
    }
}

/*
 * Checks three things: the mediator calls the callbacks of a message in registration order, the
 * one-argument overload passes null, and a message with no callbacks adds nothing.
 */
namespace SmartAudio.Core.Tests
{
    using System.Collections.Generic;
    using SmartAudio.Core.Client;
    using SmartAudio.Core.Mediator;
    using Xunit;

    public class MediatorTests
    {
        [Fact]
        public void NotificationReachesEveryCallbackOfItsMessageOnly()
        {
            // This is the process-wide singleton, so these registrations outlive the test. Any
            // later notification of these messages in the same run also appends to this list.
            MessageMediator mediator = ClientManager.Instance.Mediator;
            List<string> received = new List<string>();
            GlobalDefinitions.MasterVolumeMute slider = new GlobalDefinitions.MasterVolumeMute { volume = 40, changeLength = -5 };

            mediator.Register(Messages.MasterMicChanged, p => received.Add("first " + ((GlobalDefinitions.MasterVolumeMute)p).changeLength));
            mediator.Register(Messages.MasterMicChanged, p => received.Add("second " + ((GlobalDefinitions.MasterVolumeMute)p).volume));
            mediator.Register(Messages.EqSliderChanged, p => received.Add("eq " + (p == null)));

            mediator.NotifyColleagues(Messages.MasterMicChanged, slider);
            mediator.NotifyColleagues(Messages.EqSliderChanged);
            // No callback here is registered for this message, so nothing is added.
            mediator.NotifyColleagues(Messages.MasterCaptureSliderChanged, slider);

            // changeLength -5 gives "first -5", volume 40 gives "second 40", and the null payload
            // gives "eq True".
            Assert.Equal(new[] { "first -5", "second 40", "eq True" }, received);
        }
    }
}

using System;
using System.IO;
using DrabeTia.Client.Modules.Configuration;
using Drabetia.Dictation.Data.Configuration;
using Drabetia.Dictation.Data.Enums;
using Xunit;

namespace jalviNor.Tests
{
    public class DeviceMappingTests : IDisposable
    {
        /// <summary>
        /// A separate folder for each instance, since xUnit makes a new instance for every test.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "jalviNor.Tests." + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            // Only the serializer writes here, so the folder may not exist if the test stops
            // before saving.
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        }

        [Fact]
        public void SavedButtonMappingsReadBackAndMissingButtonsAreDisabled()
        {
            var serializer = new TypistHardwareXmlSerializer(Path.Combine(folder, "DeviceMapping.xml"));
            var saved = new TypistConfiguration
            {
                PlayAction = SupportedActions.PLAY,
                PlayComplementaryAction = SupportedActions.STOP,
                PlayBehavior = ButtonBehavior.PressHold,
                FastForwardAction = SupportedActions.FASTFORWARD,
                // Loaded as disabled and saved once only its main action is chosen.
                FastForwardComplementaryAction = SupportedActions.DISABLED,
                FastForwardBehavior = ButtonBehavior.ShiftWheel,
                StopAction = SupportedActions.DISABLED,
                RewindAction = SupportedActions.DISABLED,
                RecordAction = SupportedActions.DISABLED
            };

            serializer.Serialize(saved);
            // A fresh configuration, so every value asserted below must come from the file.
            var read = new TypistConfiguration();
            serializer.Deserialize(read);

            Assert.Equal(SupportedActions.PLAY, read.PlayAction);
            Assert.Equal(SupportedActions.STOP, read.PlayComplementaryAction);
            Assert.Equal(ButtonBehavior.PressHold, read.PlayBehavior);
            Assert.Equal(SupportedActions.FASTFORWARD, read.FastForwardAction);
            Assert.Equal(ButtonBehavior.ShiftWheel, read.FastForwardBehavior);
            // A complementary action saved as DISABLED reads back as NONE, not DISABLED.
            Assert.Equal(SupportedActions.NONE, read.FastForwardComplementaryAction);
            // Once a mapping file exists, a button it leaves out is disabled (no first-run default).
            Assert.Equal(SupportedActions.DISABLED, read.RewindAction);
            // A button left out of the file also gets no behavior.
            Assert.Equal(ButtonBehavior.None, read.RewindBehavior);
        }
    }
}

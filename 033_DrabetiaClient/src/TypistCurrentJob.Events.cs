namespace DrabeTia.Client
{
    public partial class TypistCurrentJob
    {
        /// <summary>
        /// Hooks the current job to the audio engine's notices: its Notify codes (end of audio),
        /// its position changes and the wrapper's own repositioning.
        /// </summary>
        private void AddEventsHandlers()
        {
            var voxWrapper = audioMethodHandler as DrabeTia.Client.SRSynching.ClsVoxWrapper;
            if (voxWrapper == null)
            {
                return;
            }
            // Removed first, so a handler that is reused is hooked once.
            RemoveEventsHandlers();
            voxWrapper.notify += clsVox_Notify;
            voxWrapper.positionChanged += clsVox_PositionChanged;
            voxWrapper.ClsVoxPositionChangedEvent += clsVox_ClsVoxPositionChangedEvent;
        }

        private void RemoveEventsHandlers()
        {
            var voxWrapper = audioMethodHandler as DrabeTia.Client.SRSynching.ClsVoxWrapper;
            if (voxWrapper == null)
            {
                return;
            }
            voxWrapper.notify -= clsVox_Notify;
            voxWrapper.positionChanged -= clsVox_PositionChanged;
            voxWrapper.ClsVoxPositionChangedEvent -= clsVox_ClsVoxPositionChangedEvent;
        }
    }
}

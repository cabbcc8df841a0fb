/*
 * Internal contract with only Initialize, visible only within its assembly.
 */
namespace DrabeTia.Client.Playbar.Properties
{
    internal interface IPropertiesController
    {
        void Initialize();
    }
}

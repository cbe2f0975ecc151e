/*
 * Declares reading and saving a configuration object of caller-chosen type TConfig.
 */
namespace Belvinix.Common.Interfaces.Services
{
    public interface IConfigService<TConfig>
    {
        TConfig GetConfig();

        void SaveConfig(TConfig config);
    }
}

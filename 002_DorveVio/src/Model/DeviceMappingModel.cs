using DorveVio.ViewModel;

namespace DorveVio.Model
{
    /// <summary>
    /// A terminal's USB redirect rules: all devices off, the disabled device classes and the
    /// disabled PID/VID pairs.
    /// </summary>
    public class DeviceMappingModel
    {
        public bool DisableAllDevice { get; set; }

        public DisableClassRedirectModel DisableClassRedirectModel { get; set; } = new DisableClassRedirectModel();

        public DisableCustomRedirectModel DisableCustomRedirectModel { get; set; } = new DisableCustomRedirectModel();
    }
}

// Stand-in for the device's own DLL (Lorvolin.Misc), which cannot be had here. It reads no
// device: each call hands back what its public properties hold, all zero unless set.
using System.Collections.Generic;

namespace Lorvolin.Misc
{
    public enum MiscError
    {
        SUCCESS = 0,
    }

    public class CMiscDLL
    {
        /// Support and connect bits of the main, sub and bridge batteries.
        public ushort SupportBatteryType { get; set; }

        /// Current battery setting byte.
        public byte CurrentSetting { get; set; }

        /// Current availability byte.
        public byte CurrentAvailability { get; set; }

        /// Setup-menu items by number.
        public Dictionary<int, byte> SetupMenuItems { get; } = new Dictionary<int, byte>();

        /// NVRAM items by number.
        public Dictionary<int, uint> NVRAMItems { get; } = new Dictionary<int, uint>();

        public MiscError GetSupportBatteryType(ref byte retCode, ref ushort type)
        {
            retCode = 0;
            type = SupportBatteryType;
            return MiscError.SUCCESS;
        }

        public MiscError GetCurrentBatStatus(ref byte retCode, ref byte setting, ref byte avail)
        {
            retCode = 0;
            setting = CurrentSetting;
            avail = CurrentAvailability;
            return MiscError.SUCCESS;
        }

        public MiscError GetSetupMenuItem(ref byte retCode, int item, ref byte setting)
        {
            retCode = 0;
            setting = SetupMenuItems.GetValueOrDefault(item);
            return MiscError.SUCCESS;
        }

        public MiscError GetNVRAMConfig(ref byte retCode, int item, ref uint value)
        {
            retCode = 0;
            value = NVRAMItems.GetValueOrDefault(item);
            return MiscError.SUCCESS;
        }
    }
}

/*
 * Holds the two strings that HardwareUtil.GetDeviceNum fills by appending.
 */
namespace dalvitix.utils {

  public class DeviceInfo {
    public string DeviceNum;
    public string DeviceNumTag;
  }

}

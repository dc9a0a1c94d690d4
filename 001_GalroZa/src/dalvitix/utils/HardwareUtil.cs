/*
 * Reads hardware and OS identifiers through WMI queries and builds a device number from an
 * embedded XML list. Each WMI getter uses only the first returned instance and swallows all
 * exceptions, so a failed query gives null, or for GetOsId a partial or empty string. GetDeviceNum
 * walks the list's child nodes and, for each position, randomly appends either the node's text or
 * computed numbers.
 */
using System;
using System.Management;
using System.Xml;

namespace dalvitix.utils {

  public class HardwareUtil {

    public static string GetMotherBoardID() {
      String strHardDiskID = null;
      try {
        ManagementObjectSearcher driveID = new ManagementObjectSearcher("SELECT * FROM Win32_BaseBoard");
        foreach (ManagementObject mo in driveID.Get()) {
          // A null SerialNumber property makes ToString throw, which the catch turns into a null
          // result.
          strHardDiskID = mo["SerialNumber"].ToString().Trim();
          break;
        }
      } catch (Exception ex) {
      }
      return strHardDiskID;
    }

    public static string GetDiskID() {
      String strHardDiskID = null;
      try {
        ManagementObjectSearcher driveID = new ManagementObjectSearcher("SELECT * FROM Win32_PhysicalMedia");
        foreach (ManagementObject mo in driveID.Get()) {
          strHardDiskID = mo["SerialNumber"].ToString().Trim();
          break;
        }
      } catch (Exception ex) {
      }
      return strHardDiskID;
    }

    public static string GetCpuID() {
      string CpuID = null;
      try {
        ManagementClass mc = new ManagementClass("Win32_Processor");
        ManagementObjectCollection moc = mc.GetInstances();
        foreach (ManagementObject mo in moc) {
          if (CpuID == null) {
            CpuID = mo.Properties["ProcessorId"].Value.ToString();
            break;
          }
        }
      } catch (Exception ex) {
      }
      return CpuID;
    }

    public static string GetOsCaption() {
      string strOsCaption = null;
      try {
        //作业系统
        ManagementObjectSearcher Platfrom = new ManagementObjectSearcher("SELECT * FROM Win32_ComputerSystem");
        foreach (ManagementObject mo in Platfrom.Get()) {
          strOsCaption = mo.Properties["SystemFamily"].Value.ToString();
          break;
        }
      } catch (Exception ex) {
      }
      return strOsCaption;
    }

    public static string GetOsId() {
      // This starts empty rather than null, so the result joins the computer system's Caption and
      // the OS language code, keeping whatever was appended before any exception.
      string strOsId = "";
      try {
        ManagementObjectSearcher Platfrom = new ManagementObjectSearcher("SELECT * FROM Win32_ComputerSystem");
        foreach (ManagementObject mo in Platfrom.Get()) {
          strOsId += mo.Properties["Caption"].Value.ToString();
          break;
        }
        ManagementObjectSearcher Platfrom2 = new ManagementObjectSearcher("SELECT * FROM Win32_OperatingSystem");
        foreach (ManagementObject mo in Platfrom2.Get()) {
          strOsId += mo.Properties["OSLanguage"].Value.ToString();
          break;
        }
      } catch (Exception ex) {
      }
      return strOsId;
    }

    public static DeviceInfo GetDeviceNum() {
      DeviceInfo deviceInfo = new DeviceInfo();
      try {
        XmlDocument mDoc = new XmlDocument();
        mDoc.LoadXml(Resource.DeviceNumList);
        XmlNodeList mList = mDoc.SelectNodes("//ObjectDefine/DeviceNum").Item(0).ChildNodes;
        var mMaxNumber = mList.Count + 1;
        // The array has one spare slot beyond the node count; only indexes 0 to Count - 1 are
        // used.
        bool[] mDeviceTag = new bool[mMaxNumber];

        for (var i = 1; i <= mList.Count; i++) {
          // When this value is 1 the node text is used; any other value selects the computed
          // numbers.
          int mRan = NumberUtil.getRan(1, 3);
          if (mRan == 1) {
            // 启动方式
            var mDeviceString = mList.Item(i - 1).InnerText;
            if (!mDeviceTag[i - 1]) {
              mDeviceTag[i - 1] = true;
              // The tag records the one-based positions that took node text, so choosing nodes 1
              // and 3 gives "13".
              deviceInfo.DeviceNumTag += i + "";
            }
            deviceInfo.DeviceNum += mDeviceString;
            continue;
          } else {
            // 不启动方式
            deviceInfo.DeviceNum += mRan * 22 - (i + 8) * mRan + (mMaxNumber - i) * (i + 7) * 2 - i + "";
            deviceInfo.DeviceNum += NumberUtil.getRan(1, 31) * (mMaxNumber - i * 11) - i * 3 + "";
            continue;
          }
        }

      } catch (Exception ex) {}
      return deviceInfo;
    }

  }
}

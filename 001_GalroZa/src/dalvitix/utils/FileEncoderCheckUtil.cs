using System.IO;
using System.Text;

namespace dalvitix.utils {
  public class FileEncoderCheckUtil {
    /// <summary>
    /// 给定文件的路径，读取文件的二进制数据，判断文件的编码类型
    /// </summary>
    /// <param name="FILE_NAME">文件路径,文件的物理路径</param>
    /// <returns>文件的编码类型</returns>
    public static System.Text.Encoding GetType(string FILE_NAME) {
      using (FileStream fs = new FileStream(FILE_NAME, FileMode.Open, FileAccess.Read)) {
        return GetType(fs);
      }
    }

    /// <summary>
    /// 通过给定的文件流，判断文件的编码类型
    /// </summary>
    /// <param name="fs">文件流</param>
    /// <returns>文件的编码类型</returns>
    public static System.Text.Encoding GetType(FileStream fs) {
      byte[] Unicode = new byte[] { 0xFF, 0xFE, 0x41 };
      byte[] UnicodeBIG = new byte[] { 0xFE, 0xFF, 0x00 };
      byte[] UTF8 = new byte[] { 0xEF, 0xBB, 0xBF }; //带BOM 
      Encoding reVal = Encoding.Default;

      BinaryReader r = new BinaryReader(fs);
      // A file shorter than 4 bytes gives a shorter array, so each check first asks for the bytes
      // it reads.
      byte[] ss = r.ReadBytes(4);

      // Plain ASCII passes IsUTF8Bytes, so pure ASCII files are reported as UTF8; Default is
      // returned only when no test matches. A UTF-16 file is known by its two-byte BOM alone.
      if (IsUTF8Bytes(ss) || (ss.Length >= 3 && ss[0] == 0xEF && ss[1] == 0xBB && ss[2] == 0xBF)) {
        reVal = Encoding.UTF8;
      } else if (ss.Length >= 2 && ss[0] == 0xFE && ss[1] == 0xFF) {
        reVal = Encoding.BigEndianUnicode;
      } else if (ss.Length >= 2 && ss[0] == 0xFF && ss[1] == 0xFE) {
        reVal = Encoding.Unicode;
      }
      r.Close();
      return reVal;
    }

    /// <summary>
    /// 判断是否是不带 BOM 的 UTF8 格式
    /// </summary>
    private static bool IsUTF8Bytes(byte[] data) {
      int charByteCounter = 1;  //计算当前正分析的字符应还有的字节数
      byte curByte; //当前分析的字节.
      // Only the first 4 bytes are checked, so a multi-byte sequence cut off at the end still
      // counts as valid.
      for (int i = 0; i < data.Length; i++) {
        curByte = data[i];
        if (charByteCounter == 1) {
          if (curByte >= 0x80) {
            //判断当前
            while (((curByte <<= 1) & 0x80) != 0) {
              charByteCounter++;
            }
            //标记位首位若为非0 则至少以2个1开始 如:110XXXXx 1110XXXX
            if (charByteCounter == 1 || charByteCounter > 6) {
              return false;
            }
          }
        } else {
          //若是UTF-8 此时第一位必须为1
          if ((curByte & 0xC0) != 0x80) {
            return false;
          }
          charByteCounter--;
        }
      }
      return true;
    }

  }
}

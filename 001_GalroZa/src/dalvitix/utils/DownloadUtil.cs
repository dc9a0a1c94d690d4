using System.IO;
using System.Net;

namespace dalvitix.utils {
  public class DownloadUtil {

    public static void DownloadFile(string url, string path) {
      // 设置参数
      HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
      //发送请求并获取相应回应数据
      using HttpWebResponse response = request.GetResponse() as HttpWebResponse;
      //直到request.GetResponse()程序才开始向目标网页发送请求
      using Stream responseStream = response.GetResponseStream();
      //创建本地文件写入流
      using Stream stream = new FileStream(path, FileMode.Create);
      // Copies in 1024-byte chunks until Read returns 0; the response, its stream and the file
      // are closed however the copy ends.
      byte[] bArr = new byte[1024];
      int size = responseStream.Read(bArr, 0, bArr.Length);
      while (size > 0) {
        stream.Write(bArr, 0, size);
        size = responseStream.Read(bArr, 0, bArr.Length);
      }
    }

  }
}

/*
 * Creates a directory when it is missing and deletes a directory tree when it is present,
 * swallowing every exception so callers never see a failure.
 */
using System;
using System.IO;
using System.Threading;
using dalvitix.utils;

namespace dalvitix.utils {

  public class DirectoryUtil {

    public static void CreateDirectoryIfNotExist(String directoryPath) {
      Action actionCheckAndCreateDirectory = () => {
        if (!Directory.Exists(directoryPath)) {
          try {
            // If this attempt throws, CreateDirectory is tried once more; a second failure is
            // ignored, so the directory may still be missing on return.
            new DirectoryInfo(directoryPath).Create();
          } catch (Exception) {
            try {
              Directory.CreateDirectory(directoryPath);
              Thread.Sleep(100);
            } catch (Exception ex) { }
          }
        }
      };
      actionCheckAndCreateDirectory();
    }

    public static void DeleteAllInDirectoryIfExists(String directoryPath) {
      try {
        if (Directory.Exists(directoryPath)) {
          CreateDirectoryIfNotExist(directoryPath);
          Directory.Delete(directoryPath, true);
        }
      } catch (Exception ex) {}
    }

  }

}

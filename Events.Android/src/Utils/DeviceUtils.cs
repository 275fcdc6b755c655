/*
 * Reads memory figures from the Android runtime and the activity manager.
 */
using Android.App;
using Android.Content;
using Java.Lang;

namespace Events.Android.Utils
{
  public static class DeviceUtils
  {
    private const int LowMemoryThreshold = 60*1024*1024; //60 Mb

    public static bool IsDeviceSlow
    {
      get
      {
        // MaxMemory is this process's heap ceiling; at or below 62,914,560 bytes the device counts
        // as slow, and the value is read again on every access.
        var maxMemory = Runtime.GetRuntime().MaxMemory();
        var isLowMemoryDevice = maxMemory <= LowMemoryThreshold;
        return isLowMemoryDevice;
      }
    }

    public static long GetAvaliableMemoryBytes()
    {
      var memoryInfo = new ActivityManager.MemoryInfo();
      var actManager = (ActivityManager) Application.Context.GetSystemService(Context.ActivityService);
      actManager.GetMemoryInfo(memoryInfo);
      // Memory available to the whole system, not to this process.
      return memoryInfo.AvailMem;
    }
  }
}

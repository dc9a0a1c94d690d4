namespace dalvitix.utils
{
    /// <summary>
    /// 程序资源
    /// </summary>
    public class Resource
    {
        /// <summary>
        /// 设备号片段列表（HardwareUtil.GetDeviceNum 读取 //ObjectDefine/DeviceNum 下的节点）
        /// </summary>
        public const string DeviceNumList = "<ObjectDefine><DeviceNum><N>1</N><N>2</N><N>3</N><N>4</N></DeviceNum></ObjectDefine>";
    }
}

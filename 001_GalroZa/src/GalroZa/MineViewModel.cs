namespace GalroZa
{
    /// <summary>
    /// 当前账户信息
    /// </summary>
    public class MineViewModel
    {
        public string Email { get; set; }
    }
}

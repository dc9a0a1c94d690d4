/*
 * Holds the sprite's diameter, border width, opacity and optional border color.
 */
namespace GalroZa
{
    public class SpriteSettingInfo
    {
        public int DiameterSize = 42;
        public int BorderSize = 3;
        public double BorderOpacity = 0.5;
        public string BorderColor;//边框颜色（#AARRGGBB），未选时为空
    }
}

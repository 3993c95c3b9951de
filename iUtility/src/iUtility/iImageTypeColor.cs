/*
 * Picks the colour used to draw one channel's line for a given image type, keyed by the type and
 * the channel index. Rgb and Xyz map channels 0, 1, 2 to red, green, blue, while Ycc and Lab map
 * them to green, red, blue and Hsl maps them to blue, red, green. Cmyk adds black for channel 3,
 * and any other channel index or image type falls back to white.
 */
using System.Drawing;

namespace iUtility
{
    public static class iImageTypeColor
    {
        public static Color LineColor(iEnum.ImageType type, int colorNo)
        {
            switch (type)
            {
                case iEnum.ImageType.Rgb:
                case iEnum.ImageType.Xyz:
                    // Channel order follows the type's component order, so channel 0 of an Rgb
                    // image is drawn red and channel 3 or higher is drawn white.
                    switch (colorNo)
                    {
                        case 0:
                            return Color.Red;
                        case 1:
                            return Color.Green;
                        case 2:
                            return Color.Blue;
                        default:
                            return Color.White;
                    }
                case iEnum.ImageType.Ycc:
                    // Here channel 0 is drawn green rather than red, so a Ycc plot of channels 0
                    // to 2 shows green, red, blue lines.
                    switch (colorNo)
                    {
                        case 0:
                            return Color.Green;
                        case 1:
                            return Color.Red;
                        case 2:
                            return Color.Blue;
                        default:
                            return Color.White;
                    }
                case iEnum.ImageType.Hsl:
                    // Hsl channel 0 is drawn blue, channel 1 red and channel 2 green.
                    switch (colorNo)
                    {
                        case 0:
                            return Color.Blue;
                        case 1:
                            return Color.Red;
                        case 2:
                            return Color.Green;
                        default:
                            return Color.White;
                    }
                case iEnum.ImageType.Lab:
                    switch (colorNo)
                    {
                        case 0:
                            return Color.Green;
                        case 1:
                            return Color.Red;
                        case 2:
                            return Color.Blue;
                        default:
                            return Color.White;
                    }
                case iEnum.ImageType.Cmyk:
                    // Cmyk is the only type with a fourth coloured channel: index 3 returns black,
                    // and 4 or more returns white.
                    switch (colorNo)
                    {
                        case 0:
                            return Color.Red;
                        case 1:
                            return Color.Green;
                        case 2:
                            return Color.Blue;
                        case 3:
                            return Color.Black;
                        default:
                            return Color.White;
                    }
                default:
                    // Types not listed above draw every channel in white.
                    return Color.White;
            }
        }
    }
}

// Stand-in for the maker's iccLibrary.ColorSpectrum (colour blending), which can't be had.
using System.Drawing;

namespace iccLibrary
{
    public static class ColorSpectrum
    {
        /// <summary>count colours blended linearly (ARGB) from 'from' to 'to', both ends included.</summary>
        public static Color[] BlendColors(Color from, Color to, int count)
        {
            var result = new Color[count < 0 ? 0 : count];
            for (int i = 0; i < result.Length; i++)
            {
                float t = count > 1 ? (float)i / (count - 1) : 0f;
                result[i] = Color.FromArgb(
                    Mix(from.A, to.A, t), Mix(from.R, to.R, t), Mix(from.G, to.G, t), Mix(from.B, to.B, t));
            }
            return result;
        }

        static int Mix(int a, int b, float t)
        {
            return (int)System.Math.Round(a + (b - a) * t);
        }
    }
}

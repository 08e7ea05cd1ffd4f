/*
 * Compile-time item limits and initial placement values; callers copy const values, so rebuild
 * them after edits.
 */
namespace MiroVex.UI.Layouts
{
    public static class Constants
    {
        public const int faveContainerMaxItems = 7;
        public const int outerContainerMaxItems = 5;
        public const int aspectInitialZIndex = 2;
        public const int aspectInitialLeft = 330;
        public const int aspectInitialTop = 250;
    }
}

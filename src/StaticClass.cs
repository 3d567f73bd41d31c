/*
 * Holds the score in a static field, so it survives scene reloads.
 */
namespace AssemblyCSharp
{
    public class StaticClass
    {
        public static int score;
    }
}

/*
 * Converts a bool to an int: false gives 0, true gives 1.
 */
namespace dranolix.Licensing.General
{
    public static class BooleanExtensions
    {
        public static int ToInt(this bool value)
        {
            if (value == false)
            {
                return 0;
            }

            return 1;
        }
    }
}

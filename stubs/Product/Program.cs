/*
 * Empty program; the tests build it only for its version resource.
 */
namespace Product
{
    class Program
    {
        static void Main()
        {
        }
    }
}

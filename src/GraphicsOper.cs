/*
 * Declares GraphicsOper, a class holding nothing but an empty public constructor.
 */
namespace NetSurfer
{
    public class GraphicsOper
    {
        public GraphicsOper()
        {
        }
    }
}

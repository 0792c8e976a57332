/*
 * Declares an internal class with no fields or behavior.
 */
namespace RMPCSharpMySql
{
    class ComTrade
    {
        /// <summary>
        /// The constructor runs no code.
        /// </summary>
        public ComTrade()
        {

        }
    }
}

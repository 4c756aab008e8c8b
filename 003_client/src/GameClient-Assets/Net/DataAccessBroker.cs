/*
 * Declares an empty internal class with no members.
 */
using game.log;

namespace com.game.net
{
    class DataAccessBroker
    {


    }
}

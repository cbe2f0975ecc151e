/*
 * Pairs a block user id with a position value for an update.
 */
using Belvinix.Common.Interfaces.ComplexTypes;

namespace Belvinix.Common.Data.ComplexTypes
{
    public class BlockPositionUpdate : IBlockPositionUpdate
    {
        public int BlockUserId { get; set; }
        public int Position { get; set; }
    }
}

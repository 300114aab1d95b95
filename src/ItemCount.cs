/*
 * Pairs an item string with an integer count in public mutable fields.
 */
namespace PartialPeriodic
{
	 internal struct ItemCount
    {
        public int tCount;
        public string tItem;
    }
}

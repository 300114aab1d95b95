namespace PartialPeriodic
{
	 internal struct testw
    {
        public int tPos;
        public string tItem;
    }
}

/*
 * Pairs an item name with its title and a count that starts at one.
 */
namespace AtomMediaVisualizer
{
    public class TNameTitlePair
    {
        public string Name;				
        public string Title;			

        public int NumberOf;
		
		public TNameTitlePair( string name, string title )
		{
			Name = name;
			Title = title;
			NumberOf = 1;
		}

    }
}

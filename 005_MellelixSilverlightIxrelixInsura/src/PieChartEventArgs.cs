/*
 * Carries details of a clicked pie slice to script handlers. The constructor sets the name, the
 * value text and the mouse point. Index and SeriesName keep their defaults of 0 and null until
 * they are assigned. Every property can be read and written from script.
 */
namespace Mellelix.Silverlight.Ixrelix.Insurance.Graphs
{
    using System;
    using System.Windows.Browser;

    /// <summary>
    /// This is a helper class that encapsulates information about a pie slice when one is clicked
    /// </summary>
    [Scriptable]
    public class PieChartEventArgs: EventArgs
    {
        public PieChartEventArgs(string itemname, string itemvalue, System.Windows.Point p)
        {
            _itemName = itemname;
            _itemvalue = itemvalue;
            _point = p;
        }
        string _itemName;
	
        [Scriptable]
        public string ItemName
	    {
		    get{return _itemName;}
		    set{_itemName = value;}
	    }

        int _index;
	
        [Scriptable]
        public int Index
	    {
		    get{return _index;}
		    set{_index = value;}
	    }

        string _itemvalue;
	
        [Scriptable]
        public string Itemvalue
	    {
		    get{return _itemvalue;}
		    set{_itemvalue = value;}
	    }

        System.Windows.Point _point;
	
        [Scriptable]
        public System.Windows.Point MouseLocation
	    {
		    get{return _point;}
		    set{_point = value;}
	    }
        string _seriesName;
	
        [Scriptable]
        public string SeriesName
	    {
		    get{return _seriesName;}
		    set{_seriesName = value;}
	    }

    }
}

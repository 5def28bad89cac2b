/*
 * Carries the details of a chart event to handlers and, through Scriptable, to page script. The
 * details are a series name, an item name, the item value as text, an index and a mouse position.
 * The constructor sets all five fields, and each property reads or replaces one of them.
 */
using System;
using System.Windows;
using System.Windows.Browser;

namespace Mellelix.Silverlight.Ixrelix.Insurance.Graphs
{
    [Scriptable]
    public class ChartEventArgs : EventArgs
    {
        private string _itemName;
        private int _index;
        private string _itemvalue;
        private Point _point;
        private string _seriesName;

        /// <summary>
        /// The first argument becomes SeriesName; index comes after the two item strings.
        /// </summary>
        public ChartEventArgs(string series, string itemname, string itemvalue, int index, Point p)
        {
            _seriesName = series;
            _itemName = itemname;
            _index = index;
            _itemvalue = itemvalue;
            _point = p;
        }

        [Scriptable]
        public string ItemName
        {
            get { return _itemName; }
            set { _itemName = value; }
        }

        [Scriptable]
        public int Index
        {
            get { return _index; }
            set { _index = value; }
        }

        [Scriptable]
        public string Itemvalue
        {
            get { return _itemvalue; }
            set { _itemvalue = value; }
        }

        [Scriptable]
        public Point MouseLocation
        {
            get { return _point; }
            set { _point = value; }
        }

        [Scriptable]
        public string SeriesName
        {
            get { return _seriesName; }
            set { _seriesName = value; }
        }
    }
}

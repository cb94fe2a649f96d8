/*
 * Holds a CodeHead string and a CodeLen number; ToString prints each after a fixed Chinese label.
 */
using System.Xml.Serialization;

namespace CYBEMEX
{
    public class FilterBill
    {
        public string CodeHead;
        public int CodeLen;
        public override string ToString()
        {
            return "字头:" + CodeHead + " 号长:" + CodeLen.ToString();
        }
    }
}

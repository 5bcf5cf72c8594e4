/*
 * Pairs a matched XML node with its degree, which SearchedItemsList uses to rank results highest
 * first.
 */
using System.Xml;
using UnityEngine;
using UnityEngine.UI;

namespace InterfaceClass
{
    public class SearchedItem
    {
        public XmlNode node;
        public int degree;

        public SearchedItem(XmlNode node,int degree)
        {
            this.node = node;
            this.degree = degree;
        }

    }
}

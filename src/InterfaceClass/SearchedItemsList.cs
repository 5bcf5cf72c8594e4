/*
 * Keeps a ranked list of search results. addSearchedNode and addSearchedNode2 insert by descending
 * degree and cap the list at maxResultsCount or maxResultsCount2, while add and clear change the
 * list without ordering or limit.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace InterfaceClass
{
    public class SearchedItemsList
    {
        /// <summary>
        /// Both caps are mutable statics shared by every list.
        /// </summary>
        public static int maxResultsCount = 10;
        public static int maxResultsCount2 = 20;
            


        public List<SearchedItem> searchedItems;

        public SearchedItemsList()
        {
            searchedItems = new List<SearchedItem>();
        }

        public int count
        {
            get { return searchedItems.Count; }
        }

        public void clear()
        {
            searchedItems.Clear();
        }

        public void add(SearchedItem currentItem)
        {
            searchedItems.Add(currentItem);
        }

        public void addSearchedNode(SearchedItem currentItem)
        {
            for (int i = 0; i < count; i++)
            {
                if (searchedItems[i].degree < currentItem.degree)
                {

                    // Inserting before the first lower degree places equal degrees after the
                    // existing ones. For example, [9,7,5] plus 8 gives [9,8,7,5]. Past the cap,
                    // the last and lowest item is dropped.
                    searchedItems.Insert(i, currentItem);
                    if(count>maxResultsCount)
                        searchedItems.RemoveAt(count - 1);
                    return;
                }
            }

            // An item that beats no held degree is appended only while there is room.
            if (count < maxResultsCount)
                searchedItems.Add(currentItem);
        }

        public void addSearchedNode2(SearchedItem currentItem)
        {
            for (int i = 0; i < count; i++)
            {
                if (searchedItems[i].degree < currentItem.degree)
                {

                    // Follows the same ordering as addSearchedNode, but the cap is
                    // maxResultsCount2, 20 by default.
                    searchedItems.Insert(i, currentItem);
                    if (count > maxResultsCount2)
                        searchedItems.RemoveAt(count - 1);
                    return;
                }
            }

            if (count < maxResultsCount2)
                searchedItems.Add(currentItem);
        }
    }
}

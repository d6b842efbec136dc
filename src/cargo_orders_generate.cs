/*
 * Defines order templates and turns ids into cargo requirements. An Order holds three item slots,
 * and a count of -1 marks a slot as unused. Start builds a catalogue of four single-item
 * templates, and GetCargoCount builds it too if it is still empty. CreateModel picks a random
 * template id for a level, and GetCargoCount and GetCargoItem look a template up by id.
 * GenerateNewOrder builds a separate order from a table keyed by trip id and level.
 */
using UnityEngine;
using System.Collections.Generic;

public class cargo_orders_generate : MonoBehaviour
{
    public struct Item
    {
        public storage_control.cargoTypes item_id;
        public int item_count;

        public Item(storage_control.cargoTypes tmp_id, int tmp_count)
        {
            item_id = tmp_id;
            item_count = tmp_count;
        }
    }

    public class Order
    {
        public int order_id; //3 items maximum
        public int level; //model lvl

        /// <summary>
        /// There are always three slots. The shorter constructors fill the unused slots with the
        /// first item's type and a count of -1, so readers must check the count, not the type.
        /// </summary>
        public storage_control.cargoTypes[] item_id = new storage_control.cargoTypes[3];
        public int[] item_count = new int[3];

        public Order(int tmp_id, int tmp_level, storage_control.cargoTypes tmp_item, int tmp_count)
        {
            order_id = tmp_id;
            level = tmp_level;
            
            item_id[0] = tmp_item;
            item_count[0] = tmp_count;

            item_id[1] = tmp_item;
            item_count[1] = -1;

            item_id[2] = tmp_item;
            item_count[2] = -1;
        }

        public Order(int tmp_id, int tmp_level, storage_control.cargoTypes tmp_item, int tmp_count, storage_control.cargoTypes tmp_item1, int tmp_count1)
        {
            order_id = tmp_id;
            level = tmp_level;

            item_id[0] = tmp_item;
            item_count[0] = tmp_count;

            item_id[1] = tmp_item1;
            item_count[1] = tmp_count1;

            item_id[2] = tmp_item;
            item_count[2] = -1;
        }

        public Order(int tmp_id, int tmp_level, storage_control.cargoTypes tmp_item, int tmp_count,
                                                storage_control.cargoTypes tmp_item1, int tmp_count1,
                                                storage_control.cargoTypes tmp_item2, int tmp_count2)
        {
            order_id = tmp_id;
            level = tmp_level;

            item_id[0] = tmp_item;
            item_count[0] = tmp_count;

            item_id[1] = tmp_item1;
            item_count[1] = tmp_count1;

            item_id[2] = tmp_item2;
            item_count[2] = tmp_count2;
        }

        /// <summary>
        /// tmp_num must be 0 to 2; any other value throws IndexOutOfRangeException.
        /// </summary>
        public storage_control.cargoTypes GetItem(int tmp_num)
        {
            return item_id[tmp_num];
        }
        public int GetItemCount(int tmp_slot)
        {
            return item_count[tmp_slot];
        }
    }

    int tmp_model = -1;
    /// <summary>
    /// Templates are searched by order_id in insertion order, and the first match wins.
    /// </summary>
    List<cargo_orders_generate.Order> list_allmodels = new List<cargo_orders_generate.Order>();

    private void SetModels()
    {
        Order tmp_model = new Order(0, 1, storage_control.cargoTypes.bricks, 2);
        list_allmodels.Add(tmp_model);

        tmp_model = new Order(1, 1, storage_control.cargoTypes.water, 8);
        list_allmodels.Add(tmp_model);

        // Ids 2 and 3 are identical level-0 plywood templates. A level-0 pick in CreateModel
        // therefore splits evenly between them.
        tmp_model = new Order(2, 0, storage_control.cargoTypes.plywood, 5);
        list_allmodels.Add(tmp_model);

        tmp_model = new Order(3, 0, storage_control.cargoTypes.plywood, 5);
        list_allmodels.Add(tmp_model);
    }

    /// <summary>
    /// Keeps templates whose level is at most tmp_level and returns the id of a random one. Int
    /// Random.Range excludes its upper bound, so each kept template is equally likely. With
    /// tmp_level 0 only ids 2 and 3 qualify; with 1 or more, all four do. A negative level leaves
    /// no candidates, and indexing the empty list throws.
    /// </summary>
    public int CreateModel(int tmp_level)
    {
        List<Order> tmp_approvedModels = new List<Order>();
        foreach (Order _order in list_allmodels)
        {
            if (_order.level <= tmp_level)
            {
                tmp_approvedModels.Add(_order);
            }
        }

        int tmp_index = Random.Range(0, tmp_approvedModels.Count);
        return tmp_approvedModels[tmp_index].order_id;
    }

    /// <summary>
    /// Fills the catalogue if it is empty, then returns slot 0's count for the first matching id,
    /// or -1 when none matches. Slot 0 is read whatever num is.
    /// </summary>
    public int GetCargoCount(int tmp_orderID, int num)
    {
        if (list_allmodels.Count == 0)
        {
            SetModels();
        }
        foreach (Order _order in list_allmodels)
        {
            Debug.LogWarning("CompareZ " + _order.order_id + " and " + tmp_orderID);
            if (_order.order_id == tmp_orderID)
            {
                return _order.item_count[0];
            }
        }
        return -1;
    }

    /// <summary>
    /// Unlike GetCargoCount, this does not fill an empty catalogue. With no match it returns water.
    /// </summary>
    public storage_control.cargoTypes GetCargoItem(int tmp_orderID, int num)
    {
        foreach (Order _order in list_allmodels)
        {
            if (_order.order_id == tmp_orderID)
            {
                return _order.item_id[0];
            }
        }
        return storage_control.cargoTypes.water;
    }

    /// <summary>
    /// Begins with a default order of 777 bricks. That order is returned for any trip id other than
    /// 100 or 101, and for levels outside 0 to 2 after an error is logged. Every result carries
    /// order_id 0 and level 1, whatever the trip.
    /// </summary>
    public Order GenerateNewOrder(int tmp_tripID, int tmp_tripLvl)
    {
        Order tmp_model = new Order(0, 1, storage_control.cargoTypes.bricks, 777);
        Debug.LogWarning("TID is " + tmp_tripID);
        switch (tmp_tripID)
        {
            case 100:
                if (tmp_tripLvl == 0)
                {
                    // Trip 100 at level 0 needs 1 brick and 1 water; slot 2 keeps count -1.
                    tmp_model = new Order(0, 1, storage_control.cargoTypes.bricks, 1, storage_control.cargoTypes.water, 1);
                }
                else if (tmp_tripLvl == 1)
                {
                    tmp_model = new Order(0, 1, storage_control.cargoTypes.bricks, 4);
                }
                else if (tmp_tripLvl == 2)
                {
                    tmp_model = new Order(0, 1, storage_control.cargoTypes.bricks, 3, storage_control.cargoTypes.plywood, 5);
                }
                else
                {
                    Debug.LogError("no upgrade info for a trip "+ tmp_tripLvl);
                }
                break;
            case 101:
                if (tmp_tripLvl == 0)
                {
                    // Trip 101 at level 0 is the only case that fills all three slots: 33 water,
                    // 66 plywood and 99 bricks.
                    tmp_model = new Order(0, 1, storage_control.cargoTypes.water, 33, storage_control.cargoTypes.plywood, 66, storage_control.cargoTypes.bricks, 99);
                }
                else if (tmp_tripLvl == 1)
                {
                    tmp_model = new Order(0, 1, storage_control.cargoTypes.water, 101);
                }
                else if (tmp_tripLvl == 2)
                {
                    tmp_model = new Order(0, 1, storage_control.cargoTypes.water, 102, storage_control.cargoTypes.plywood, 2);
                }
                else
                {
                    Debug.LogError("no upgrade info for a trip " + tmp_tripLvl);
                }
                break;
            default:
                break;
        }

        return tmp_model;
    }

	// Use this for initialization
    private void Start()
    {
        // Builds the catalogue at start-up; GetCargoCount covers calls that arrive before this
        // runs.
        SetModels();
    }

}

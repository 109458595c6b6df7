/*
 * Shows the knapsack's figure items in a table laid out three per row, and shows or hides two
 * red-dot markers by scaling them to one or zero as the view model flags change. When the refresh
 * flag turns true, the table is set up on first use with a row callback that fills each row's
 * group, and on later refreshes it is reloaded with the new row count.
 */
using UnityEngine;
using uFrame.MVVM;

namespace TaldeTec
{
    public class KnapsacksView : KnapsacksViewBase
    {
        [SerializeField]
        GameObject _tableViewGo;

        [SerializeField]
        GameObject _seedRedPoint;

        [SerializeField]
        GameObject _personRedPoint;

        FensaBex.Common.TableView _tableView;

        public System.Action RefreshData;

        public override void HasPersonNoCheckChanged(bool arg1)
        {
            base.HasPersonNoCheckChanged(arg1);
            _personRedPoint.transform.localScale = arg1 ? Vector3.one : Vector3.zero;
        }

        public override void HasSeedNotCheckChanged(bool arg1)
        {
            base.HasSeedNotCheckChanged(arg1);
            _seedRedPoint.transform.localScale = arg1 ? Vector3.one : Vector3.zero;
        }

        public override void IsRefreshViewChanged(bool arg1)
        {
            base.IsRefreshViewChanged(arg1);
            if (arg1)
            {
                // This is the number of rows needed for three items per row: 7 items give
                // ceil(7/3) = 3 rows, and 0 items give 0 rows.
                var count = (int)System.Math.Ceiling((float)(Knapsacks.FigureItems.Count / 3f));
                if (_tableView == null)
                {
                    _tableView = _tableViewGo.GetComponent<FensaBex.Common.TableView>();
                    _tableView.SetItemCallBack = (FensaBex.Common.Delegates.NotifierGoInt)((go,i)=> {
                        var  group = go.GetComponent<FigureItemGroup>();
                        for(int j=0;j< group.Items.Count;j++)
                        {
                            // Row i holds items i*3 to i*3+2. With 7 items, in row 2 only slot 0
                            // maps to an item (index 6), and the other slots are hidden by scaling
                            // them to zero.
                            if ((i*3+j) < Knapsacks.FigureItems.Count)
                            {
                                group.Items[j].ParentView = this;
                                group.Items[j].SetViewModel(Knapsacks.FigureItems[i*3+ j]);
                                group.Items[j].transform.localScale =Vector3.one;
                            }
                            else
                                group.Items[j].transform.localScale =Vector3.zero;
                        }   
                    });
                    _tableView.InitList(count);
                }
                else
                {
                    _tableView.ReLoad(count, true, true);
                }
            }
        }
    }
}

/*
 * Turns pushed trade-total records into grid rows using two background loops. PushData stores the
 * latest record per key in DataBufferApi. UpdateDataBufferApi drains that buffer every 50 ms and
 * passes each record to QueueComputeWarning, which builds one value per configured column (fixed
 * field, per-account value or evaluated formula) plus an ID. It queues the result in
 * DataBufferComputeWarning. UpdataComputeData drains that queue and, on the UI thread, updates or
 * inserts rows in dtSource by ID. The uiEvent gate pauses this second loop while a mouse button is
 * held on the grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorsaTra;
using System.Data;
using System.Windows.Forms;
using LorsaTra.Module.Grid;
using LorsaTra.Trade;
using BralezaIPlugIn;
using System.Threading;
using System.Diagnostics;
using LorsaTra.Module.Grid.ConfigForm;

namespace RennoDex
{
    public partial class CusTradeTotals
    {
        /// <summary>
        /// Holds the latest pushed trade-total object per row key, filled by PushData and drained
        /// by UpdateDataBufferApi. Repeated pushes for one key between drains overwrite each other,
        /// so only the newest value is processed. Access is guarded by locking the dictionary
        /// itself.
        /// </summary>
        public Dictionary<string, object> DataBufferApi = new Dictionary<string, object>();
        /// <summary>
        /// Row dictionaries produced by QueueComputeWarning, waiting to be written into dtSource by
        /// UpdataComputeData. Guarded by locking the list itself.
        /// </summary>
        public List<object> DataBufferComputeWarning = new List<object>();
        /// <summary>
        /// 公式字符串集合
        /// </summary>
        private Dictionary<string, string> formulas = new Dictionary<string, string>();

        /// <summary>
        /// Acts as a gate for UpdataComputeData. It starts signaled, gridControl_MouseDown resets
        /// it, and mouse-up or the view losing focus sets it again.
        /// </summary>
        public AutoResetEvent uiEvent = new AutoResetEvent(true);

        /// <summary>
        /// API新数据更新临时集合线程方法
        /// </summary>
        private void UpdateDataBufferApi()
        {
            // Runs for the control's lifetime on the background thread started in CusFunds_Load;
            // nothing in the loop ever exits it.
            while (true)
            {
                try
                {
                    object[] tempData = null;
                    // Snapshots and clears the buffer inside the lock, so PushData is blocked only
                    // for the copy and not for the formula work below.
                    lock (DataBufferApi)
                    {
                        if (DataBufferApi.Count > 0)
                        {
                            tempData = new object[DataBufferApi.Count()];
                            DataBufferApi.Values.ToList().CopyTo(tempData);
                            DataBufferApi.Clear();
                        }
                    }
                    // Processing happens outside the lock; records pushed meanwhile land in the
                    // now-empty buffer and are picked up on the next pass.
                    if (tempData != null)
                    {
                        foreach (object item in tempData)
                        {
                            QueueComputeWarning(item);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure is logged and the loop carries on after the sleep, so one bad
                    // record does not stop later updates.
                    CallBack.KNLogsWrite(LogEnum.Error, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
                }
                // Polling interval; all pushes for the same key within one interval collapse into
                // one row update.
                Thread.Sleep(50);
            }
        }


        /// <summary>
        /// 推送数据处理线程方法
        /// </summary>
        private void UpdataComputeData()
        {
            while (true)
            {
                try
                {
                    // Blocks while uiEvent is reset, that is, while a mouse button is down on the
                    // grid. Setting it again at once turns the auto-reset event into a gate that
                    // stays open, instead of one that lets a single pass through.
                    uiEvent.WaitOne();
                    uiEvent.Set();
                    object[] bufferData = null;
                    lock (DataBufferComputeWarning)
                    {
                        // The queue is only drained once the grid has a window handle; before
                        // that, items stay queued and are not lost.
                        if (DataBufferComputeWarning.Count > 0 && gridControl.IsHandleCreated)
                        {
                            bufferData = new object[DataBufferComputeWarning.Count()];
                            DataBufferComputeWarning.CopyTo(bufferData);
                            DataBufferComputeWarning.Clear();
                        }
                    }
                    if (gridControl.IsHandleCreated)
                    {
                        if (bufferData != null)
                        {
                            int columnCount = 0;
                            // Invoke runs the row updates synchronously on the UI thread, so this
                            // worker waits until they finish before sleeping again.
                            Invoke(new Action(() =>
                            {
                                try
                                {
                                    DataRow row;
                                    columnCount = gridView.Columns.Count;
                                    // dicSource doubles as the lock for dtSource and is shared
                                    // with reg_DataTable, PushTypeData and SaveDataTo.
                                    lock (dicSource)
                                    {
                                        foreach (var item in bufferData)
                                        {
                                            var itemDic = item as Dictionary<String, Object>;
                                            // A dictionary holds one entry per configured column
                                            // plus ID, and so does the grid after reg_DataTable.
                                            // Items built against an older column layout fail this
                                            // count check and are dropped silently.
                                            if (itemDic.Count == columnCount)
                                            {
                                                // Rows are matched by the same composite key that
                                                // PushData uses, so a repeated push updates its
                                                // existing row rather than adding one.
                                                if (dicSource.TryGetValue(itemDic["ID"].ToString(), out row))
                                                {
                                                    // Values are assigned by position, which relies on
                                                    // the dictionary enumerating in insertion order:
                                                    // config columns first, ID last, matching the column
                                                    // order reg_DataTable builds.
                                                    row.ItemArray = itemDic.Values.ToArray();
                                                }
                                                else
                                                {
                                                    row = dtSource.NewRow();
                                                    row.ItemArray = itemDic.Values.ToArray();
                                                    // New keys are inserted at the top of the table and
                                                    // then registered in dicSource so later pushes
                                                    // update them in place.
                                                    dtSource.Rows.InsertAt(row, 0);
                                                    dicSource.Add(itemDic["ID"].ToString(), row);
                                                }
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex1)
                                {
                                    CallBack.KNLogsWrite(LogEnum.Error, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ex1.Message + "\r\n" + ex1.StackTrace);
                                }
                            }));
                        }

                    }
                }
                catch (Exception ex)
                {
                    CallBack.KNLogsWrite(LogEnum.Error, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
                }
                Thread.Sleep(50);
            }
        }
        /// <summary>
        /// 数据处理
        /// </summary>
        /// <param name="bufferData"></param>
        private void QueueComputeWarning(object bufferData)
        {
            try
            {
                // Only trade-total records are expected here; any other type throws
                // InvalidCastException, which the catch below logs.
                CThostFtdcTradeTotalField tradetotal = (CThostFtdcTradeTotalField)bufferData;
                #region 列唯一值
                //列唯一值
                string firstColValue = tradetotal.UserID + tradetotal.InstrumentID
                    + FuncHelper.get_BuyOrSell(tradetotal.Direction.ToString())
                    + FuncHelper.get_CombOffsetFlag(tradetotal.OffsetFlag.ToString())
                    + FuncHelper.get_ExchangeName(tradetotal.ExchangeID)
                    + FuncHelper.get_HedgeFlag(tradetotal.HedgeFlag.ToString());
                // The row key is the account, instrument, direction, offset, exchange and hedge
                // texts concatenated; records whose parts are all empty are skipped.
                if (firstColValue.Equals(""))
                {
                    return;
                }
                #endregion

                string accountName;
                lock (Investors)
                {
                    // Falls back to an empty account name when no investor record with that user
                    // ID has arrived yet.
                    accountName = Investors.ContainsKey(tradetotal.UserID) ? Investors[tradetotal.UserID].InvestorName : "";
                }
                // Field values keyed by name; fixed-type columns and formula parameters with a
                // matching name are read from here.
                var posDic = new Dictionary<string, Object>()
                {
                    {"AccountID",tradetotal.UserID},
                    {"AccountName",accountName},
                    {"InstrumentID",tradetotal.InstrumentID},
                    {"ProductID",tradetotal.ProductID},
                    {"Direction",FuncHelper.get_BuyOrSell(tradetotal.Direction.ToString())},
                    {"OffsetFlag",FuncHelper.get_CombOffsetFlag(tradetotal.OffsetFlag.ToString())},
                    {"Price",tradetotal.Price},
                    {"Volume",tradetotal.Volume},
                    {"HedgeFlag",FuncHelper.get_HedgeFlag(tradetotal.HedgeFlag.ToString())},
                    {"Commission",tradetotal.Commission},
                    {"ExchangeID",FuncHelper.get_ExchangeName(tradetotal.ExchangeID)}
                };

                var sendDic = new Dictionary<string, Object>();
                Dictionary<string, AlarmInfo> AlarmVal = new Dictionary<string, AlarmInfo>();
                // Builds exactly one value per configured column, in configuration order, so the
                // result lines up with dtSource's columns.
                foreach (Column column in PlugInConfig.SubGridView.Columns)
                {
                    // Type "0" columns copy the same-named field from posDic, or an empty string
                    // when no such field exists.
                    if (column.ColumnType.Equals("0"))//未定义类型 固定值
                    {
                        if (posDic.ContainsKey(column.Name))
                        {
                            sendDic.Add(column.Name, posDic[column.Name]);
                        }
                        else
                        {
                            sendDic.Add(column.Name, "");
                        }
                    }
                    else if (column.ColumnType.Equals("1"))
                    {
                        // Type "1" columns take the stored value for this record's account;
                        // accounts without one get 0.
                        if (column.ColumnValue[tradetotal.UserID] != null)
                        {
                            sendDic.Add(column.Name, column.ColumnValue[tradetotal.UserID].FieldValue);
                        }
                        else
                        {
                            sendDic.Add(column.Name, 0);//无试算值，用零填补
                        }
                    }
                    else if (column.ColumnType.Equals("2"))//计算列
                    {
                        // Type "2" columns evaluate a formula whose parameters are written in
                        // square brackets.
                        Dictionary<string, string> replaceParaVal = new Dictionary<string, string>();

                        foreach (string para in column.ColumnValue.ParamList)
                        {
                            // Strips the surrounding brackets from the parameter, e.g. "[Volume]"
                            // becomes "Volume"; parameters with no match keep the default "0".
                            string colName = para.Substring(1, para.Length - 2);

                            string whatSum = "0";
                            if (posDic.ContainsKey(colName))//在自身定义字段中
                            {
                                double whatSumV = Convert.ToDouble(posDic[colName]);
                                whatSum = whatSumV.ToString();
                            }
                            // A per-account value stored on a configured column of the same name
                            // overrides the record's own field value.
                            if (PlugInConfig.SubGridView[colName] != null)
                            {
                                if (PlugInConfig.SubGridView[colName].ColumnValue[tradetotal.UserID] != null)//在试算表中
                                {
                                    double whatSumV = Convert.ToDouble(PlugInConfig.SubGridView[colName].ColumnValue[tradetotal.UserID].FieldValue);
                                    whatSum = whatSumV.ToString();
                                }
                            }
                            // A parameter used more than once in a formula is resolved only once;
                            // the first value wins.
                            if (!replaceParaVal.ContainsKey(colName))
                            {
                                replaceParaVal.Add(colName, whatSum);
                            }
                        }
                        // Substitutes each bracketed name with its value, e.g. "[Price]*[Volume]"
                        // with 10 and 3 becomes "10*3".
                        string repFieldName = LorsaTra.StrOperation.RepalceStr(column.ColumnValue.RepField, replaceParaVal, '[', ']');
                        // A formula without parameters is evaluated from its stored text
                        // unchanged.
                        if (replaceParaVal.Count == 0)
                        {
                            repFieldName = column.ColumnValue.RepField;
                        }
                        double set = 0;

                        bool isCount = LorsaTra.MathHelper.Compute(repFieldName, out set);
                        if (isCount)
                        {
                            // Successful results are stored as text with three decimals and group
                            // separators, e.g. 1234.5 becomes "1,234.500".
                            sendDic.Add(column.Name, set.ToString("N3"));
                        }
                        else
                        {
                            // Failed evaluations store negative infinity, which
                            // gridView_CustomColumnDisplayText shows as "-" in double-typed
                            // columns.
                            sendDic.Add(column.Name, double.NegativeInfinity);
                        }
                    }
                }
                // ID is added last, after all config columns, matching the hidden ID column that
                // reg_DataTable appends.
                sendDic.Add("ID", firstColValue);
                lock (DataBufferComputeWarning)
                {
                    // Hands the finished row to UpdataComputeData under the same lock it uses to
                    // drain the list.
                    DataBufferComputeWarning.Add(sendDic);
                }
            }
            catch (Exception ex)
            {
                CallBack.KNLogsWrite(LogEnum.Error, CallBack.GetExchangeTime(), CallBack.GetMainAccountInfos().MainAccount, ex.Message + "\r\n" + ex.StackTrace);
            }
        }
    }
}

/*
 * Connects a native trading library to the managed program. KNTradeApi declares the P/Invoke entry
 * points for login, queries, orders, permission settings and local encryption. ApiCallBack is the
 * single handler that the native side invokes with typed messages. SetCallBack registers that
 * handler by passing the static callBack delegate to setMsgCallBack. Most message types are read
 * from unmanaged memory through a MsgLparam wrapper whose data pointer holds the payload; they are
 * then upserted into a DataMemory dictionary under that dictionary's lock and forwarded to
 * listeners with DataMemory.PushData. Repeated messages for the same composite key replace the
 * stored entry instead of adding a duplicate.
 */
using LorsaTra.Module.Config;
using LorsaTra.Trade;
using BralezaDataManager;
using KNMessage = LorsaTra.Trade.KNMessage;
using System;
using System.Collections.Generic;
using System.Media;
using System.Runtime.InteropServices;
using System.Text;
namespace ZenmeLia
{
	/// <summary>
	/// Holds three things: the delegate type that the native library calls back through, the static
	/// instance of it handed to native code, and the nested class that wraps the native functions.
	/// </summary>
	public class KNTradeInterface
	{
		/// <summary>
		/// The delegate is kept in a static field so that it stays reachable for the life of the
		/// process. A delegate passed to native code as a function pointer must not be
		/// garbage-collected while the native side can still call it. It wraps ApiCallBack and is
		/// the instance that SetCallBack registers.
		/// </summary>
		public static KNTradeInterface.apiCallBack callBack = new KNTradeInterface.apiCallBack(ZenmeLia.KNTradeInterface.KNTradeApi.ApiCallBack);
		/// <summary>
		/// All members are static, so there is one callback registration and one shared set of
		/// DataMemory caches per process.
		/// </summary>
		public static class KNTradeApi
		{
			/// <summary>
			/// Every import here uses the cdecl convention with ANSI marshaling. Strings go out as
			/// single-byte char pointers, and char parameters go out as single bytes.
			/// </summary>
			[DllImport("traderapi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
			public static extern bool setMsgCallBack(KNTradeInterface.apiCallBack cb);
			[DllImport("traderapi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
			public static extern int ReqUserLogin(int apiType, string addr, string username, string password, string brokerid, string productInfo, string authCode, string pszFlowPath, bool setIP);
			[DllImport("traderapi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
			public static extern int LoginOperator(char role, string address, string username, string password);
			[DllImport("traderapi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
			public static extern int ReqQryInstrument(string userID);
			[DllImport("traderapi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
			public static extern int ReqUserLoginMD(int apiType, string addr, string username, string password, string brokerid, string productInfo, string pszFlowPath);
			[DllImport("traderapi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
			public static extern int SubscribeMarketData(string ppInstrumentID, int nCount);
			[DllImport("traderapi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
			public static extern int setMDisSendMessage(bool isSendMessage);
			[DllImport("traderapi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
			public static extern int destroyAndQuit();
			[DllImport("traderapi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
			public static extern int destroyTraderapi(string UserID);
			[DllImport("traderapi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
			public static extern int ReqQryKNSubFund(string UserID);
			[DllImport("traderapi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
			public static extern int setParam1(string UserID, bool isSecondSeat);
			[DllImport("KN_Encrypt.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
			public static extern int KN_LocalEncrypt(string szSrc, int nSrc, StringBuilder szDest);
			[DllImport("KN_Encrypt.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
			public static extern int KN_LocalDecrypt(string szSrc, int nSrc, StringBuilder szDest);
			[DllImport("KN_Encrypt.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
			public static extern int KN_Encrypt(string szSrc, int nSrc, string szSeed, int nSeed, StringBuilder szDest);
			[DllImport("KN_Encrypt.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
			public static extern int KN_Decrypt(string szSrc, int nSrc, string szSeed, int nSeed, StringBuilder szDest);
			[DllImport("traderapi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
			public static extern int ClearPosition(string UserID, int VolumeType, int PriceType, int ExchangeType);
			[DllImport("traderapi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
			public static extern int ReqNormalOrderInsert(string UserID, string InstrumentID, char Direction, string CombOffsetFlag, int VolumeTotalOriginal, double LimitPrice, string CombHedgeFlag, char PriceChangeType, int overTick);
			[DllImport("traderapi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
			public static extern int ReqMarketOrderInsert(string UserID, string InstrumentID, char Direction, string CombOffsetFlag, int VolumeTotalOriginal, string CombHedgeFlag);
			[DllImport("traderapi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
			public static extern int ReqCancelOrderAction(string UserID, string OrderSysID, string ExchangeID);
			[DllImport("traderapi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
			public static extern int ReqCancelOrderActionByFront(string UserID, int FrontID, int SessionID, string InstrumentID);
			[DllImport("traderapi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
			public static extern void AccountInvestorOffset(string UserID, char HedgeFlag, char Direction, string InstrumentID, double OpenPrice, ref int OpenVolume, ref int CloseTodayVolume, ref int CloseVolume);
			[DllImport("traderapi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
			public static extern int ReqSetForbidOpen(string userID);
			[DllImport("traderapi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
			public static extern int ReqModifyOperatorPassword(string userID, string operatorID, string passOrg, string passNew);
			[DllImport("traderapi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
			public static extern int ReqUserPasswordUpdate(string userID, string OldPassword, string NewPassword);
			[DllImport("traderapi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
			public static extern int ReqResetSubAccountPassword(string userID, string password);
			[DllImport("traderapi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
			public static extern int ReqSubFundTransfer(string userID, string operatorID, string operatorPass, char direction, double amount, string currency, char ransferType);
			[DllImport("traderapi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
			public static extern int ReqSetFundRight(string userID, double risk_rate, double dynamic_fund, bool bPermanent);
			[DllImport("traderapi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
			public static extern int ReqSetProductVolumeLimitRight(string userID, string productID, int positionNetVolume, int positionTotalVolume, int onceOpenVolume, char permanentFlag);
			[DllImport("traderapi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
			public static extern int ReqSetVolumeRight(string userID, string productID, int order_open_volume, int trade_volume, int cancel_count, int order_open_count, bool bPermanent);
			[DllImport("traderapi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
			public static extern int ReqSetSubProductRight(string userID, char operatorFlag, string productID, char instrumentType);
			[DllImport("traderapi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
			public static extern int ReqSetSubTradeRight(string userID, char nightForbid, int remain_forbid, char openFlag, char permanentFlag);
			[DllImport("traderapi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
			public static extern int ReqSetFuncRight(string userID, string funcName, char funcType, string funcBody, string description, bool bPermanent);
			[DllImport("traderapi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
			public static extern int ReqQryFundRight(string userID);
			[DllImport("traderapi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
			public static extern int ReqQryVolumeRight(string userID, string ProductID);
			[DllImport("traderapi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
			public static extern int ReqQryProductRight(string userID, string ProductID);
			[DllImport("traderapi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
			public static extern int ReqQrySubTradeRight(string userID);
			[DllImport("traderapi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
			public static extern int ReqQryFuncRight(string userID);
			[DllImport("traderapi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
			public static extern int ReqQryMonitorRight(string userID, string operatorID);
			[DllImport("traderapi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
			public static extern int ReqQryProductVolumeLimitRight(string userID, string ProductID);
			[DllImport("traderapi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
			public static extern int ReqCancelOrderAction(string userID, string orderSysID, int exchangeType);
			[DllImport("traderapi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
			public static extern int ReqQryFundAccountList(string userID);
			[DllImport("traderapi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
			public static extern int ReqSubChangeOwner(string userID, string fundAccount, int futuresID);
			/// <summary>
			/// Dispatches on msgType. data points either to a MsgLparam wrapper or, for market
			/// data, straight to the payload; username is an ANSI string pointer naming the
			/// account. Unknown types reach the default branch and are ignored, and each branch
			/// reads only the structure its type expects.
			/// </summary>
			public static void ApiCallBack(int msgType, IntPtr data, IntPtr username)
			{
				try
				{
					// This check runs before the switch, so a null data pointer drops every type.
					// That includes the connection and market-state types below that never read
					// data, so they take effect only when the native side supplies a non-null
					// pointer.
					if (data == IntPtr.Zero)
					{
						return;
					}
					switch (msgType)
					{
					case 1125:
					{
						// The wrapper is read first to reach the inner payload pointer; an empty
						// payload returns without pushing or caching anything.
						MsgLparam lParam = (MsgLparam)Marshal.PtrToStructure(data, typeof(MsgLparam));
						if (lParam.data == IntPtr.Zero)
						{
							return;
						}
						CThostFtdcInstrumentField tsd = (CThostFtdcInstrumentField)Marshal.PtrToStructure(lParam.data, typeof(CThostFtdcInstrumentField));
						// The instrument is pushed before it is cached, so a listener that looks
						// it up in InstrumentsList during the push may still find the previous
						// entry.
						DataMemory.PushData(KNMessage.KNApiEnumMsgType.KN_QRYINSTRUMENT, tsd);
						// This is an upsert keyed by InstrumentID: a second message for the same
						// instrument replaces the stored struct.
						lock (DataMemory.InstrumentsList)
						{
							if (!DataMemory.InstrumentsList.ContainsKey(tsd.InstrumentID))
							{
								DataMemory.InstrumentsList.Add(tsd.InstrumentID, tsd);
							}
							else
							{
								DataMemory.InstrumentsList[tsd.InstrumentID] = tsd;
							}
						}
						break;
					}
					case 1126:
					{
						MsgLparam lParam = (MsgLparam)Marshal.PtrToStructure(data, typeof(MsgLparam));
						if (lParam.data == IntPtr.Zero)
						{
							return;
						}
						CThostFtdcOrderDetailField tsd2 = (CThostFtdcOrderDetailField)Marshal.PtrToStructure(lParam.data, typeof(CThostFtdcOrderDetailField));
						DataMemory.PushData(KNMessage.KNApiEnumMsgType.KN_QRYORDER, tsd2);
						// Orders are keyed as text built from FrontID, SessionID, OrderRef and the
						// hedge flag, with each value converted by ToString. For example, front 1,
						// session 42, ref 7 and hedge 1 give FrontID='1' and SessionID='42' and
						// OrderRef='7' and HedgeFlag='1'.
						string orderKey = string.Concat(new object[]
						{
							"FrontID='",
							tsd2.OrderField.FrontID,
							"' and SessionID='",
							tsd2.OrderField.SessionID,
							"' and OrderRef='",
							tsd2.OrderField.OrderRef,
							"' and HedgeFlag='",
							tsd2.OrderField.CombHedgeFlag,
							"'"
						});
						lock (DataMemory.OrderInfos)
						{
							if (DataMemory.OrderInfos.ContainsKey(orderKey))
							{
								DataMemory.OrderInfos[orderKey] = tsd2;
							}
							else
							{
								DataMemory.OrderInfos.Add(orderKey, tsd2);
							}
						}
						// IsFirstDelegation is read under the MainSystemSetting lock. When it is
						// set, this order message clears it, publishes the changed setting and
						// plays an alarm, so later order messages skip this block until something
						// sets the flag again.
						bool flag = false;
						lock (DataMemory.MainSystemSetting)
						{
							if (DataMemory.MainSystemSetting.IsFirstDelegation)
							{
								flag = true;
							}
						}
						if (flag)
						{
							try
							{
								lock (DataMemory.MainSystemSetting)
								{
									DataMemory.MainSystemSetting.IsFirstDelegation = false;
									DataMemory.PushData(KNMessage.KNApiEnumMsgType.KN_MAIN_SYSTEM_SETTING_CHANGED, DataMemory.MainSystemSetting);
								}
								// The sound path is relative to the working directory. A missing
								// file or a playback error is caught just below, and by then the
								// order has already been cached and the flag cleared.
								using (SoundPlayer soundPlayer = new SoundPlayer(".\\Sound\\alarm.wav"))
								{
									soundPlayer.Play();
								}
							}
							catch (Exception e)
							{
								Console.WriteLine(e.ToString());
							}
						}
						break;
					}
					case 1131:
					{
						MsgLparam lParam = (MsgLparam)Marshal.PtrToStructure(data, typeof(MsgLparam));
						if (lParam.data == IntPtr.Zero)
						{
							return;
						}
						CThostFtdcInvestorPositionField tsd3 = (CThostFtdcInvestorPositionField)Marshal.PtrToStructure(lParam.data, typeof(CThostFtdcInvestorPositionField));
						// Position messages carry a second pointer, Summary, to a
						// KNSTPositionSummary; without it the whole message is dropped, including
						// the push.
						if (tsd3.Summary == IntPtr.Zero)
						{
							return;
						}
						KNSTPositionSummary position = (KNSTPositionSummary)Marshal.PtrToStructure(tsd3.Summary, typeof(KNSTPositionSummary));
						// Both listeners and PositionInfos receive the same two-element array,
						// with the position at index 0 and its summary at index 1.
						object[] array = new object[2];
						array[0] = tsd3;
						array[1] = position;
						DataMemory.PushData(KNMessage.KNApiEnumMsgType.KN_QRYPOSITION, array);
						// The account part of the key comes from the callback's username argument,
						// not from a field of the position struct.
						string str = Marshal.PtrToStringAnsi(username);
						string positionKey = string.Concat(new object[]
						{
							"AccountID='",
							str,
							"' and InstrumentID='",
							tsd3.InstrumentID,
							"' and Direction='",
							tsd3.Direction,
							"' and HedgeFlag='",
							tsd3.HedgeFlag,
							"'"
						});
						Dictionary<string, object[]> positionInfos = (Dictionary<string, object[]>)DataMemory.PositionInfos;
						lock (positionInfos)
						{
							// A TotalVolume of zero or below counts as no position: an existing
							// key is removed and an unknown key is never added. For example,
							// TotalVolume 0 for a stored key removes it, while TotalVolume 3 for
							// an unseen key adds it.
							if (positionInfos.ContainsKey(positionKey))
							{
								if (tsd3.TotalVolume <= 0)
								{
									positionInfos.Remove(positionKey);
								}
								else
								{
									positionInfos[positionKey] = array;
								}
							}
							else if (tsd3.TotalVolume > 0)
							{
								positionInfos.Add(positionKey, array);
							}
						}
						break;
					}
					case 1132:
					{
						MsgLparam lParam = (MsgLparam)Marshal.PtrToStructure(data, typeof(MsgLparam));
						if (lParam.data == IntPtr.Zero)
						{
							return;
						}
						CThostFtdcTradeDetailField tsd4 = (CThostFtdcTradeDetailField)Marshal.PtrToStructure(lParam.data, typeof(CThostFtdcTradeDetailField));
						DataMemory.PushData(KNMessage.KNApiEnumMsgType.KN_QRYTRADER, tsd4);
						// Fills are keyed by exchange, trade id, direction and hedge flag, so the
						// same TradeID reported by two exchanges is stored as two entries.
						string tradeKey = string.Concat(new object[]
						{
							"ExchangeID='",
							tsd4.TradeField.ExchangeID,
							"' and TradeID='",
							tsd4.TradeField.TradeID,
							"' and Direction='",
							tsd4.TradeField.Direction,
							"' and =HedgeFlag'",
							tsd4.TradeField.HedgeFlag,
							"'"
						});
						lock (DataMemory.TradeDetailInfos)
						{
							if (DataMemory.TradeDetailInfos.ContainsKey(tradeKey))
							{
								DataMemory.TradeDetailInfos[tradeKey] = tsd4;
							}
							else
							{
								DataMemory.TradeDetailInfos.Add(tradeKey, tsd4);
							}
						}
						break;
					}
					case 1133:
					{
						MsgLparam lParam = (MsgLparam)Marshal.PtrToStructure(data, typeof(MsgLparam));
						if (lParam.data == IntPtr.Zero)
						{
							return;
						}
						CThostFtdcTradeTotalField tsd5 = (CThostFtdcTradeTotalField)Marshal.PtrToStructure(lParam.data, typeof(CThostFtdcTradeTotalField));
						DataMemory.PushData(KNMessage.KNApiEnumMsgType.KN_QRYTRADERING, tsd5);
						// Trade totals keep one entry per user, instrument, direction, offset
						// flag, exchange and hedge flag. The user part comes from the struct's
						// UserID, unlike positions and funds, which use the callback's username.
						string totalKey = string.Concat(new object[]
						{
							"AccountID='",
							tsd5.UserID,
							"' and InstrumentID='",
							tsd5.InstrumentID,
							"' and Direction='",
							tsd5.Direction,
							"' and OffsetFlag='",
							tsd5.OffsetFlag,
							"' and ExchangeID='",
							tsd5.ExchangeID,
							"' and HedgeFlag='",
							tsd5.HedgeFlag,
							"'"
						});
						lock (DataMemory.TradeTotalInfos)
						{
							if (DataMemory.TradeTotalInfos.ContainsKey(totalKey))
							{
								DataMemory.TradeTotalInfos[totalKey] = tsd5;
							}
							else
							{
								DataMemory.TradeTotalInfos.Add(totalKey, tsd5);
							}
						}
						break;
					}
					case 1136:
					{
						MsgLparam lParam = (MsgLparam)Marshal.PtrToStructure(data, typeof(MsgLparam));
						if (lParam.data == IntPtr.Zero)
						{
							return;
						}
						CThostFtdcTradingAccountDetailFundField fundField = (CThostFtdcTradingAccountDetailFundField)Marshal.PtrToStructure(lParam.data, typeof(CThostFtdcTradingAccountDetailFundField));
						DataMemory.PushData(KNMessage.KNApiEnumMsgType.KN_QRYTRADINGACCOUNT, fundField);
						// Funds are keyed by the callback's username alone, so each account keeps
						// only its latest fund snapshot.
						string fundUser = Marshal.PtrToStringAnsi(username);
						lock (DataMemory.FundInfos)
						{
							if (DataMemory.FundInfos.ContainsKey(fundUser))
							{
								DataMemory.FundInfos[fundUser] = fundField;
							}
							else
							{
								DataMemory.FundInfos.Add(fundUser, fundField);
							}
						}
						break;
					}
					case 1144:
					{
						MsgLparam msgLparam16 = (MsgLparam)Marshal.PtrToStructure(data, typeof(MsgLparam));
						if (msgLparam16.data == IntPtr.Zero)
						{
							return;
						}
						CThostFtdcInvestorField cThostFtdcInvestorField = (CThostFtdcInvestorField)Marshal.PtrToStructure(msgLparam16.data, typeof(CThostFtdcInvestorField));
						DataMemory.PushData(KNMessage.KNApiEnumMsgType.KN_QRYINVESTOR, cThostFtdcInvestorField);
						// Investors are upserted by InvestorID after the push.
						lock (DataMemory.InvestorInfos)
						{
							if (DataMemory.InvestorInfos.ContainsKey(cThostFtdcInvestorField.InvestorID))
							{
								DataMemory.InvestorInfos[cThostFtdcInvestorField.InvestorID] = cThostFtdcInvestorField;
							}
							else
							{
								DataMemory.InvestorInfos.Add(cThostFtdcInvestorField.InvestorID, cThostFtdcInvestorField);
							}
						}
						break;
					}
					case 1155:
					{
						// Marks the account as disconnected, adding an entry if the account was
						// not known, and then notifies listeners. The next case does the same with
						// true and a login notification.
						string username3 = Marshal.PtrToStringAnsi(username);
						lock (DataMemory.AccountState)
						{
							if (DataMemory.AccountState.ContainsKey(username3))
							{
								DataMemory.AccountState[username3] = false;
							}
							else
							{
								DataMemory.AccountState.Add(username3, false);
							}
						}
						DataMemory.PushData(KNMessage.KNApiEnumMsgType.KN_TRADERDISCONNECT, username3);
						break;
					}
					case 1157:
					{
						string username4 = Marshal.PtrToStringAnsi(username);
						lock (DataMemory.AccountState)
						{
							if (DataMemory.AccountState.ContainsKey(username4))
							{
								DataMemory.AccountState[username4] = true;
							}
							else
							{
								DataMemory.AccountState.Add(username4, true);
							}
						}
						DataMemory.PushData(KNMessage.KNApiEnumMsgType.KN_TRADERLOGIN, username4);
						break;
					}
					case 1158:
					{
						// Unlike most cases, this one does not return when the inner payload is
						// null. A null payload is reported as a failed login carrying the
						// wrapper's error message.
						Console.WriteLine("API:" + Marshal.PtrToStringAnsi(username));
						MsgLparam msgLparam13 = (MsgLparam)Marshal.PtrToStructure(data, typeof(MsgLparam));
						if (msgLparam13.data != IntPtr.Zero)
						{
							CThostFtdcRspUserLoginField cThostFtdcRspUserLoginField = (CThostFtdcRspUserLoginField)Marshal.PtrToStructure(msgLparam13.data, typeof(CThostFtdcRspUserLoginField));
							// TradingDay is overwritten on every successful login, so the latest
							// login decides the stored trading day.
							lock (DataMemory.TradingDay)
							{
								DataMemory.TradingDay = cThostFtdcRspUserLoginField.TradingDay;
							}
							// Each exchange offset is computed only when its key is absent. Only
							// the first successful login in the process sets it; later logins
							// leave it unchanged.
							lock (DataMemory.ExchangeTimeValue)
							{
								if (!DataMemory.ExchangeTimeValue.ContainsKey("CFFEX"))
								{
									// The entry is added as zero before parsing, so an unparsable
									// time leaves a zero offset that is never recomputed. TryParse
									// on a time-only string fills in today's date. For example, if
									// local time is 10:00:05 and FFEXTime reads 10:00:00, the
									// stored offset is plus 5 seconds, meaning local time is
									// ahead.
									DataMemory.ExchangeTimeValue.Add("CFFEX", default(TimeSpan));
									DateTime now = default(DateTime);
									if (DateTime.TryParse(cThostFtdcRspUserLoginField.FFEXTime, out now))
									{
										DataMemory.ExchangeTimeValue["CFFEX"] = DateTime.Now - now;
									}
								}
								if (!DataMemory.ExchangeTimeValue.ContainsKey("SHFE"))
								{
									DataMemory.ExchangeTimeValue.Add("SHFE", default(TimeSpan));
									DateTime now2 = default(DateTime);
									if (DateTime.TryParse(cThostFtdcRspUserLoginField.SHFETime, out now2))
									{
										DataMemory.ExchangeTimeValue["SHFE"] = DateTime.Now - now2;
									}
								}
								if (!DataMemory.ExchangeTimeValue.ContainsKey("CZCE"))
								{
									DataMemory.ExchangeTimeValue.Add("CZCE", default(TimeSpan));
									DateTime now3 = default(DateTime);
									if (DateTime.TryParse(cThostFtdcRspUserLoginField.CZCETime, out now3))
									{
										DataMemory.ExchangeTimeValue["CZCE"] = DateTime.Now - now3;
									}
								}
								if (!DataMemory.ExchangeTimeValue.ContainsKey("DCE"))
								{
									DataMemory.ExchangeTimeValue.Add("DCE", default(TimeSpan));
									DateTime now4 = default(DateTime);
									if (DateTime.TryParse(cThostFtdcRspUserLoginField.DCETime, out now4))
									{
										DataMemory.ExchangeTimeValue["DCE"] = DateTime.Now - now4;
									}
								}
							}
						}
						// Listeners get [account, succeeded, error message]. Success means only
						// that a payload was present, and the message is empty on success.
						object[] array6 = new object[3];
						array6[0] = Marshal.PtrToStringAnsi(username);
						array6[1] = (msgLparam13.data != IntPtr.Zero);
						array6[2] = ((msgLparam13.data == IntPtr.Zero) ? msgLparam13.ErrorInfo.ErrorMsg : "");
						object[] value2 = array6;
						DataMemory.PushData(KNMessage.KNApiEnumMsgType.KN_LOGINRESP, value2);
						break;
					}
					case 1160:
					{
						// The operator login result forwards only ErrorID and ErrorMsg from the
						// wrapper, without looking at its data pointer.
						MsgLparam msgLparam14 = (MsgLparam)Marshal.PtrToStructure(data, typeof(MsgLparam));
						object[] value3 = new object[3];
						value3[0] = msgLparam14.ErrorInfo.ErrorID;
						value3[1] = msgLparam14.ErrorInfo.ErrorMsg;
						DataMemory.PushData(KNMessage.KNApiEnumMsgType.KN_LOGINOPERATORRESP, value3);
						break;
					}
					case 1163:
					{
						MsgLparam lParam = (MsgLparam)Marshal.PtrToStructure(data, typeof(MsgLparam));
						if (lParam.data == IntPtr.Zero)
						{
							return;
						}
						ExchangeStatus exchangeStatus = (ExchangeStatus)Marshal.PtrToStructure(lParam.data, typeof(ExchangeStatus));
						DataMemory.PushData(KNMessage.KNApiEnumMsgType.KN_EXCHANGESTATUS, exchangeStatus);
						lock (DataMemory.ExchangeStatus)
						{
							if (DataMemory.ExchangeStatus.ContainsKey(exchangeStatus.exchangeID))
							{
								DataMemory.ExchangeStatus[exchangeStatus.exchangeID] = exchangeStatus;
							}
							else
							{
								DataMemory.ExchangeStatus.Add(exchangeStatus.exchangeID, exchangeStatus);
							}
						}
						break;
					}
					case 1176:
					{
						MsgLparam msgLparam15 = (MsgLparam)Marshal.PtrToStructure(data, typeof(MsgLparam));
						if (msgLparam15.data == IntPtr.Zero)
						{
							return;
						}
						TKNStatistics tknstatistics = (TKNStatistics)Marshal.PtrToStructure(msgLparam15.data, typeof(TKNStatistics));
						DataMemory.PushData(KNMessage.KNApiEnumMsgType.KN_STATISTICS, tknstatistics);
						string key = string.Concat(new string[]
						{
							"AccountID='",
							tknstatistics.UserID,
							"' and InstrumentID='",
							tknstatistics.InstrumentID,
							"' and ProductID='",
							tknstatistics.ProductID,
							"'"
						});
						lock (DataMemory.StatisticsInfos)
						{
							if (DataMemory.StatisticsInfos.ContainsKey(key))
							{
								DataMemory.StatisticsInfos[key] = tknstatistics;
							}
							else
							{
								DataMemory.StatisticsInfos.Add(key, tknstatistics);
							}
						}
						break;
					}
					case 1246:
					{
						// Market data is read directly from data rather than through MsgLparam. It
						// is cached by InstrumentID before the push, so MarketList already holds
						// this tick when PushData runs.
						sMarketField marketField = (sMarketField)Marshal.PtrToStructure(data, typeof(sMarketField));
						lock (DataMemory.MarketList)
						{
							if (DataMemory.MarketList.ContainsKey(marketField.marketField.InstrumentID))
							{
								DataMemory.MarketList[marketField.marketField.InstrumentID] = marketField;
							}
							else
							{
								DataMemory.MarketList.Add(marketField.marketField.InstrumentID, marketField);
							}
						}
						DataMemory.PushData(KNMessage.KNApiEnumMsgType.KN_RTNMARKET, marketField);
						break;
					}
					case 1247:
					{
						// MdState is one flag shared by all market-data messages. The pushed array
						// mirrors the [name, state, text] layout of the login response, using the
						// fixed name ReqUserLoginMD.
						DataMemory.MdState = false;
						object[] value4 = new object[]
						{
							"ReqUserLoginMD",
							false,
							"DISCONNECT"
						};
						DataMemory.PushData(KNMessage.KNApiEnumMsgType.KN_MDDISCONNECT, value4);
						break;
					}
					case 1248:
					{
						DataMemory.MdState = true;
						object[] value5 = new object[]
						{
							"ReqUserLoginMD",
							true,
							""
						};
						DataMemory.PushData(KNMessage.KNApiEnumMsgType.KN_MDLOGRESP, value5);
						break;
					}
					case 1536:
					{
						// Sub-account info is forwarded without caching as [bIsLast, info, error].
						// A null payload fills the error slot instead of returning early, so
						// failures still reach listeners.
						MsgLparam msgLparam = (MsgLparam)Marshal.PtrToStructure(data, typeof(MsgLparam));
						object[] array2 = new object[3];
						array2[0] = msgLparam.bIsLast;
						array2[1] = "";
						array2[2] = "";
						if (msgLparam.data != IntPtr.Zero)
						{
							TSubAccountInfo tsubAccountInfo = (TSubAccountInfo)Marshal.PtrToStructure(msgLparam.data, typeof(TSubAccountInfo));
							array2[1] = tsubAccountInfo;
						}
						else
						{
							array2[2] = msgLparam.ErrorInfo.ErrorMsg;
						}
						DataMemory.PushData(KNMessage.KNApiEnumMsgType.KN_MSG_SUBACCOUNTINFO, array2);
						break;
					}
					case 1537:
					{
						MsgLparam msgLparam2 = (MsgLparam)Marshal.PtrToStructure(data, typeof(MsgLparam));
						object[] value = new object[]
						{
							msgLparam2.ErrorInfo.ErrorID,
							msgLparam2.ErrorInfo.ErrorMsg
						};
						DataMemory.PushData(KNMessage.KNApiEnumMsgType.KN_MSG_ORGFUNDRESP, value);
						break;
					}
					case 1538:
					{
						MsgLparam msgLparam3 = (MsgLparam)Marshal.PtrToStructure(data, typeof(MsgLparam));
						if (msgLparam3.data == IntPtr.Zero)
						{
							return;
						}
						FundRightField fundRightField = (FundRightField)Marshal.PtrToStructure(msgLparam3.data, typeof(FundRightField));
						// Fund rights are keyed by account only, and the cache is updated before
						// the push, as in the other rights cases below.
						lock (DataMemory.FundRightFields)
						{
							if (DataMemory.FundRightFields.ContainsKey(fundRightField.account))
							{
								DataMemory.FundRightFields[fundRightField.account] = fundRightField;
							}
							else
							{
								DataMemory.FundRightFields.Add(fundRightField.account, fundRightField);
							}
						}
						DataMemory.PushData(KNMessage.KNApiEnumMsgType.KN_USERFUNDRIGHT, fundRightField);
						break;
					}
					case 1539:
					{
						MsgLparam msgLparam4 = (MsgLparam)Marshal.PtrToStructure(data, typeof(MsgLparam));
						if (msgLparam4.data == IntPtr.Zero)
						{
							return;
						}
						// Volume rights are keyed by the account string followed directly by
						// product_id, so each account keeps one entry per product; for example,
						// account A1 and product cu give the key A1cu.
						VolumeRightField volumeRightField = (VolumeRightField)Marshal.PtrToStructure(msgLparam4.data, typeof(VolumeRightField));
						lock (DataMemory.VolumeRightFields)
						{
							if (DataMemory.VolumeRightFields.ContainsKey(volumeRightField.account + volumeRightField.product_id))
							{
								DataMemory.VolumeRightFields[volumeRightField.account + volumeRightField.product_id] = volumeRightField;
							}
							else
							{
								DataMemory.VolumeRightFields.Add(volumeRightField.account + volumeRightField.product_id, volumeRightField);
							}
						}
						DataMemory.PushData(KNMessage.KNApiEnumMsgType.KN_RISKINSTRUMENTRIGHTINFO, volumeRightField);
						break;
					}
					case 1540:
					{
						MsgLparam msgLparam5 = (MsgLparam)Marshal.PtrToStructure(data, typeof(MsgLparam));
						if (msgLparam5.data == IntPtr.Zero)
						{
							return;
						}
						ProductRightField productRightField = (ProductRightField)Marshal.PtrToStructure(msgLparam5.data, typeof(ProductRightField));
						lock (DataMemory.ProductRightFields)
						{
							if (DataMemory.ProductRightFields.ContainsKey(productRightField.account + productRightField.product_id))
							{
								DataMemory.ProductRightFields[productRightField.account + productRightField.product_id] = productRightField;
							}
							else
							{
								DataMemory.ProductRightFields.Add(productRightField.account + productRightField.product_id, productRightField);
							}
						}
						DataMemory.PushData(KNMessage.KNApiEnumMsgType.KN_ALLOWPRODUCTINFO, productRightField);
						break;
					}
					case 1551:
					{
						MsgLparam msgLparam6 = (MsgLparam)Marshal.PtrToStructure(data, typeof(MsgLparam));
						if (msgLparam6.data == IntPtr.Zero)
						{
							return;
						}
						// Offset rights are keyed by account alone.
						BSOffsetRightField bSOffsetRightField = (BSOffsetRightField)Marshal.PtrToStructure(msgLparam6.data, typeof(BSOffsetRightField));
						lock (DataMemory.BSOffsetRightFields)
						{
							if (DataMemory.BSOffsetRightFields.ContainsKey(bSOffsetRightField.account))
							{
								DataMemory.BSOffsetRightFields[bSOffsetRightField.account] = bSOffsetRightField;
							}
							else
							{
								DataMemory.BSOffsetRightFields.Add(bSOffsetRightField.account, bSOffsetRightField);
							}
						}
						DataMemory.PushData(KNMessage.KNApiEnumMsgType.KN_BSOFFSET, bSOffsetRightField);
						break;
					}
					case 1552:
					{
						MsgLparam volumeLimitParam = (MsgLparam)Marshal.PtrToStructure(data, typeof(MsgLparam));
						if (volumeLimitParam.data == IntPtr.Zero)
						{
							return;
						}
						// Volume limits use the same account-plus-product key as volume rights, so
						// limits for different products of one account do not overwrite each
						// other.
						ProductVolumeLimitRightField volumeLimitField = (ProductVolumeLimitRightField)Marshal.PtrToStructure(volumeLimitParam.data, typeof(ProductVolumeLimitRightField));
						lock (DataMemory.ProductVolumeLimitRights)
						{
							if (DataMemory.ProductVolumeLimitRights.ContainsKey(volumeLimitField.account + volumeLimitField.product_id))
							{
								DataMemory.ProductVolumeLimitRights[volumeLimitField.account + volumeLimitField.product_id] = volumeLimitField;
							}
							else
							{
								DataMemory.ProductVolumeLimitRights.Add(volumeLimitField.account + volumeLimitField.product_id, volumeLimitField);
							}
						}
						DataMemory.PushData(KNMessage.KNApiEnumMsgType.KN_PRODUCTVOLUMELIMITRIGHT, volumeLimitField);
						break;
					}
					case 1544:
					{
						MsgLparam msgLparam7 = (MsgLparam)Marshal.PtrToStructure(data, typeof(MsgLparam));
						// The array is [response or an empty string, ErrorID, ErrorMsg]. An
						// ErrorID above zero skips reading the payload, while zero or a negative
						// id reads FundTransferResp from data.
						object[] array3 = new object[3];
						array3[1] = msgLparam7.ErrorInfo.ErrorID;
						array3[2] = msgLparam7.ErrorInfo.ErrorMsg;
						if (msgLparam7.ErrorInfo.ErrorID > 0)
						{
							array3[0] = "";
						}
						else
						{
							FundTransferResp fundTransferResp = (FundTransferResp)Marshal.PtrToStructure(msgLparam7.data, typeof(FundTransferResp));
							array3[0] = fundTransferResp;
						}
						DataMemory.PushData(KNMessage.KNApiEnumMsgType.KN_FUNDTRANSFERRESP, array3);
						break;
					}
					case 1545:
					{
						MsgLparam msgLparam8 = (MsgLparam)Marshal.PtrToStructure(data, typeof(MsgLparam));
						if (msgLparam8.data == IntPtr.Zero)
						{
							return;
						}
						MonitorRightRsp monitorRightRsp = (MonitorRightRsp)Marshal.PtrToStructure(msgLparam8.data, typeof(MonitorRightRsp));
						// Each of the six low bits of right sets one OperJS entry keyed by that
						// bit's value. For example, right = 5 (binary 101) sets keys 1 and 4 to
						// true and keys 2, 8, 16 and 32 to false. Bits above 32 are not read.
						lock (DataMemory.OperJS)
						{
							DataMemory.OperJS[1] = (monitorRightRsp.right & 1) == 1;
							DataMemory.OperJS[2] = (monitorRightRsp.right & 2) == 2;
							DataMemory.OperJS[4] = (monitorRightRsp.right & 4) == 4;
							DataMemory.OperJS[8] = (monitorRightRsp.right & 8) == 8;
							DataMemory.OperJS[16] = (monitorRightRsp.right & 16) == 16;
							DataMemory.OperJS[32] = (monitorRightRsp.right & 32) == 32;
						}
						DataMemory.PushData(KNMessage.KNApiEnumMsgType.KN_SUBMONITORINFO, monitorRightRsp);
						break;
					}
					case 1546:
					{
						MsgLparam msgLparam9 = (MsgLparam)Marshal.PtrToStructure(data, typeof(MsgLparam));
						if (msgLparam9.data == IntPtr.Zero)
						{
							return;
						}
						FuncRightField funcRightField = (FuncRightField)Marshal.PtrToStructure(msgLparam9.data, typeof(FuncRightField));
						lock (DataMemory.FuncRightFields)
						{
							if (DataMemory.FuncRightFields.ContainsKey(funcRightField.account))
							{
								DataMemory.FuncRightFields[funcRightField.account] = funcRightField;
							}
							else
							{
								DataMemory.FuncRightFields.Add(funcRightField.account, funcRightField);
							}
						}
						DataMemory.PushData(KNMessage.KNApiEnumMsgType.KN_FUNCRIGHT, funcRightField);
						break;
					}
					case 1547:
					{
						MsgLparam msgLparam10 = (MsgLparam)Marshal.PtrToStructure(data, typeof(MsgLparam));
						if (msgLparam10.data == IntPtr.Zero)
						{
							return;
						}
						// These fund-account rows are only pushed and are not stored in any
						// DataMemory cache.
						KNOrgFundAccountsField kNOrgFundAccountsField = (KNOrgFundAccountsField)Marshal.PtrToStructure(msgLparam10.data, typeof(KNOrgFundAccountsField));
						DataMemory.PushData(KNMessage.KNApiEnumMsgType.KN_SUBACCOUNTTOKERNEL, kNOrgFundAccountsField);
						break;
					}
					case 1548:
					{
						MsgLparam msgLparam11 = (MsgLparam)Marshal.PtrToStructure(data, typeof(MsgLparam));
						if (msgLparam11.data == IntPtr.Zero)
						{
							return;
						}
						KNSubAccountTransferField transferField = (KNSubAccountTransferField)Marshal.PtrToStructure(msgLparam11.data, typeof(KNSubAccountTransferField));
						// The whole MsgLparam goes at index 0, which gives listeners its ErrorInfo
						// and other fields beside the transfer record at index 1.
						object[] array4 = new object[2];
						array4[0] = msgLparam11;
						array4[1] = transferField;
						DataMemory.PushData(KNMessage.KNApiEnumMsgType.KN_SUBACCOUNTTRANSFER, array4);
						break;
					}
					case 1549:
					{
						MsgLparam changeOwnerParam = (MsgLparam)Marshal.PtrToStructure(data, typeof(MsgLparam));
						// The change-owner result forwards ErrorID and ErrorMsg from the wrapper
						// without reading any payload.
						object[] changeOwnerResult = new object[3];
						changeOwnerResult[0] = changeOwnerParam.ErrorInfo.ErrorID;
						changeOwnerResult[1] = changeOwnerParam.ErrorInfo.ErrorMsg;
						DataMemory.PushData(KNMessage.KNApiEnumMsgType.KN_SUBCHANGEOWNERRESP, changeOwnerResult);
						break;
					}
					case 1550:
					{
						MsgLparam msgLparam12 = (MsgLparam)Marshal.PtrToStructure(data, typeof(MsgLparam));
						// This uses the same layout and ErrorID test as the fund transfer
						// response: an id above zero leaves an empty string at index 0, and
						// otherwise PriorFundTransferRtn is read from data.
						object[] array5 = new object[3];
						array5[1] = msgLparam12.ErrorInfo.ErrorID;
						array5[2] = msgLparam12.ErrorInfo.ErrorMsg;
						if (msgLparam12.ErrorInfo.ErrorID > 0)
						{
							array5[0] = "";
						}
						else
						{
							PriorFundTransferRtn priorFundTransferRtn = (PriorFundTransferRtn)Marshal.PtrToStructure(msgLparam12.data, typeof(PriorFundTransferRtn));
							array5[0] = priorFundTransferRtn;
						}
						DataMemory.PushData(KNMessage.KNApiEnumMsgType.KN_PRIORFUNDTRANSFERRTN, array5);
						break;
					}
					default:
						break;
					}
				}
				catch (Exception ex)
				{
					// Any failure while unmarshaling or updating a cache drops only this message.
					// The error goes to the console, and no managed exception escapes back to the
					// native caller.
					Console.WriteLine(ex.ToString());
				}
			}
			/// <summary>
			/// Hands the static callBack delegate to the native library; ApiCallBack is the method
			/// that delegate invokes.
			/// </summary>
			public static void SetCallBack()
			{
				KNTradeInterface.KNTradeApi.setMsgCallBack(KNTradeInterface.callBack);
			}
		}
		/// <summary>
		/// Describes the native callback: a message type, a pointer to the message data and a
		/// pointer to an ANSI account name. The attribute tells the marshaler that native code
		/// calls it with stdcall.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.StdCall)]
		public delegate void apiCallBack(int msgType, IntPtr data, IntPtr username);
	}
}

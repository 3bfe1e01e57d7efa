/*
 * Turns text-parameter commands for a Player into outgoing RPC messages, with one static handler
 * for each command index from 124 to 161. Each handler reads its parameters from paramList through
 * a fresh ViStringIStream. It returns false if a value is missing or unreadable, or if any input
 * is left over. Otherwise it may log at verbose level, then resets entity.RPC's send stream,
 * writes the ushort 60035, its own index and entity.ID, appends the parsed values in the order
 * they were read, and calls SendMessage(0). The handlers keep no state of their own; the only
 * object they share is entity.RPC and its OS stream, which each call resets before writing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

				public partial class PlayerCommandInvoker : ViEntityCommandInvoker<Player> 
				{
					#region 124_BuyArenaShopItem
					/// <summary>
					/// Reads one uint item model ID and forwards it under index 124. A missing or
					/// unreadable value, or any extra input, returns false before anything is
					/// written to entity.RPC, so a rejected command sends nothing.
					/// </summary>
					public static bool Cell_124_BuyArenaShopItem(Player entity, List<string> paramList)
					{
						// A new reader is built over paramList on every call, so no read position
						// carries over from an earlier command.
						ViStringIStream stream = new ViStringIStream();
							stream.Init(paramList);
						
						uint itemModelID = 0;
						// The bool result is the only sign that the value was present and well
						// formed; on false the handler stops without touching the send stream.
						if (!UInt32Serializer.Read(stream, ref itemModelID))
						{
							return false;
						}
						// Rejects trailing input: a call that supplies a second value fails here
						// instead of silently dropping the extra.
						if (stream.RemainLength != 0)
						{
							return false;
						}

						// Logging runs only at verbose level and only after every parse check has
						// passed, so rejected commands leave no entry from this handler.
						if (ViDebuger.LogLevel == ViLogLevel.LogVerbose)
						{
							ViDebuger.Info("Cell_124_BuyArenaShopItem", entity.ID, itemModelID);
						}
						// Resetting before the first Append makes the outgoing stream begin with
						// this command's header rather than with anything written earlier.
						entity.RPC.ResetSendStream();
						// Every handler in this file writes the same three header values in the
						// same order: this ushort, then the command index, then entity.ID.
						entity.RPC.OS.Append((ushort)60035);
						// The index equals the number in the method name (124). It is the only
						// header value that differs between handlers, since the other two are
						// shared.
						ushort _cellIndex = 124;
						entity.RPC.OS.Append(_cellIndex);
						entity.RPC.OS.Append(entity.ID);
						// The payload follows the header in the same order the values were read
						// from paramList.
						UInt32Serializer.Append(entity.RPC.OS, itemModelID);
						// True is returned only once the message has been handed to SendMessage;
						// every earlier exit returns false.
						entity.RPC.SendMessage(0);
						return true;
					}
					#endregion
					#region 125_BuyCraftShopItem
					/// <summary>
					/// Same shape as index 124: one uint item model ID, sent with index 125 in the
					/// header.
					/// </summary>
					public static bool Cell_125_BuyCraftShopItem(Player entity, List<string> paramList)
					{
						ViStringIStream stream = new ViStringIStream();
							stream.Init(paramList);
						
						uint itemModelID = 0;
						// A missing value returns false here, and itemModelID's initial 0 is never
						// sent.
						if (!UInt32Serializer.Read(stream, ref itemModelID))
						{
							return false;
						}
						if (stream.RemainLength != 0)
						{
							return false;
						}

						if (ViDebuger.LogLevel == ViLogLevel.LogVerbose)
						{
							ViDebuger.Info("Cell_125_BuyCraftShopItem", entity.ID, itemModelID);
						}
						entity.RPC.ResetSendStream();
						entity.RPC.OS.Append((ushort)60035);
						// Only this value separates the message from the 124 and 126 handlers,
						// whose payload is also one uint.
						ushort _cellIndex = 125;
						entity.RPC.OS.Append(_cellIndex);
						entity.RPC.OS.Append(entity.ID);
						UInt32Serializer.Append(entity.RPC.OS, itemModelID);
						entity.RPC.SendMessage(0);
						return true;
					}
					#endregion
					#region 126_BuySwordShopItem
					/// <summary>
					/// Reads one uint item model ID and sends it with index 126; fails on a missing
					/// value or on leftover input.
					/// </summary>
					public static bool Cell_126_BuySwordShopItem(Player entity, List<string> paramList)
					{
						ViStringIStream stream = new ViStringIStream();
							stream.Init(paramList);
						
						uint itemModelID = 0;
						if (!UInt32Serializer.Read(stream, ref itemModelID))
						{
							return false;
						}
						// Leftover input is treated as a malformed command, not ignored.
						if (stream.RemainLength != 0)
						{
							return false;
						}

						if (ViDebuger.LogLevel == ViLogLevel.LogVerbose)
						{
							ViDebuger.Info("Cell_126_BuySwordShopItem", entity.ID, itemModelID);
						}
						entity.RPC.ResetSendStream();
						entity.RPC.OS.Append((ushort)60035);
						// Index 126 in the header; payload layout is identical to 124 and 125.
						ushort _cellIndex = 126;
						entity.RPC.OS.Append(_cellIndex);
						entity.RPC.OS.Append(entity.ID);
						UInt32Serializer.Append(entity.RPC.OS, itemModelID);
						entity.RPC.SendMessage(0);
						return true;
					}
					#endregion
					#region 127_BuyWudaoShopItem
					/// <summary>
					/// Forwards one uint item model ID under index 127, following the same parse,
					/// check, log, reset and send sequence as the other shop handlers.
					/// </summary>
					public static bool Cell_127_BuyWudaoShopItem(Player entity, List<string> paramList)
					{
						ViStringIStream stream = new ViStringIStream();
							stream.Init(paramList);
						
						uint itemModelID = 0;
						if (!UInt32Serializer.Read(stream, ref itemModelID))
						{
							return false;
						}
						// One value exactly: zero values fail at the Read above, two or more fail
						// here.
						if (stream.RemainLength != 0)
						{
							return false;
						}

						if (ViDebuger.LogLevel == ViLogLevel.LogVerbose)
						{
							ViDebuger.Info("Cell_127_BuyWudaoShopItem", entity.ID, itemModelID);
						}
						entity.RPC.ResetSendStream();
						entity.RPC.OS.Append((ushort)60035);
						// Header index 127.
						ushort _cellIndex = 127;
						entity.RPC.OS.Append(_cellIndex);
						entity.RPC.OS.Append(entity.ID);
						UInt32Serializer.Append(entity.RPC.OS, itemModelID);
						entity.RPC.SendMessage(0);
						return true;
					}
					#endregion
					#region 128_BuyHeroShopItem
					/// <summary>
					/// Sends one uint item model ID with index 128; returns false without sending
					/// if parsing fails.
					/// </summary>
					public static bool Cell_128_BuyHeroShopItem(Player entity, List<string> paramList)
					{
						ViStringIStream stream = new ViStringIStream();
							stream.Init(paramList);
						
						uint itemModelID = 0;
						if (!UInt32Serializer.Read(stream, ref itemModelID))
						{
							return false;
						}
						if (stream.RemainLength != 0)
						{
							return false;
						}

						if (ViDebuger.LogLevel == ViLogLevel.LogVerbose)
						{
							ViDebuger.Info("Cell_128_BuyHeroShopItem", entity.ID, itemModelID);
						}
						entity.RPC.ResetSendStream();
						entity.RPC.OS.Append((ushort)60035);
						// Index 128 in the header; the rest of the header and payload match the
						// other single-uint shop handlers.
						ushort _cellIndex = 128;
						entity.RPC.OS.Append(_cellIndex);
						entity.RPC.OS.Append(entity.ID);
						UInt32Serializer.Append(entity.RPC.OS, itemModelID);
						entity.RPC.SendMessage(0);
						return true;
					}
					#endregion
					#region 129_BuyBossShopItem
					/// <summary>
					/// Forwards one uint item model ID with header index 129.
					/// </summary>
					public static bool Cell_129_BuyBossShopItem(Player entity, List<string> paramList)
					{
						ViStringIStream stream = new ViStringIStream();
							stream.Init(paramList);
						
						uint itemModelID = 0;
						if (!UInt32Serializer.Read(stream, ref itemModelID))
						{
							return false;
						}
						// Extra input after the single uint rejects the whole command.
						if (stream.RemainLength != 0)
						{
							return false;
						}

						if (ViDebuger.LogLevel == ViLogLevel.LogVerbose)
						{
							ViDebuger.Info("Cell_129_BuyBossShopItem", entity.ID, itemModelID);
						}
						entity.RPC.ResetSendStream();
						entity.RPC.OS.Append((ushort)60035);
						ushort _cellIndex = 129;
						entity.RPC.OS.Append(_cellIndex);
						entity.RPC.OS.Append(entity.ID);
						UInt32Serializer.Append(entity.RPC.OS, itemModelID);
						entity.RPC.SendMessage(0);
						return true;
					}
					#endregion
					#region 130_BuyFactionShopItem
					/// <summary>
					/// Forwards one uint item model ID with header index 130.
					/// </summary>
					public static bool Cell_130_BuyFactionShopItem(Player entity, List<string> paramList)
					{
						ViStringIStream stream = new ViStringIStream();
							stream.Init(paramList);
						
						uint itemModelID = 0;
						if (!UInt32Serializer.Read(stream, ref itemModelID))
						{
							return false;
						}
						if (stream.RemainLength != 0)
						{
							return false;
						}

						if (ViDebuger.LogLevel == ViLogLevel.LogVerbose)
						{
							ViDebuger.Info("Cell_130_BuyFactionShopItem", entity.ID, itemModelID);
						}
						entity.RPC.ResetSendStream();
						entity.RPC.OS.Append((ushort)60035);
						// Index 130; the layout is header plus one uint.
						ushort _cellIndex = 130;
						entity.RPC.OS.Append(_cellIndex);
						entity.RPC.OS.Append(entity.ID);
						UInt32Serializer.Append(entity.RPC.OS, itemModelID);
						entity.RPC.SendMessage(0);
						return true;
					}
					#endregion
					#region 131_BuyRoundFightShopItem
					/// <summary>
					/// Forwards one uint item model ID with header index 131.
					/// </summary>
					public static bool Cell_131_BuyRoundFightShopItem(Player entity, List<string> paramList)
					{
						ViStringIStream stream = new ViStringIStream();
							stream.Init(paramList);
						
						uint itemModelID = 0;
						if (!UInt32Serializer.Read(stream, ref itemModelID))
						{
							return false;
						}
						if (stream.RemainLength != 0)
						{
							return false;
						}

						if (ViDebuger.LogLevel == ViLogLevel.LogVerbose)
						{
							ViDebuger.Info("Cell_131_BuyRoundFightShopItem", entity.ID, itemModelID);
						}
						entity.RPC.ResetSendStream();
						entity.RPC.OS.Append((ushort)60035);
						// Index 131; the layout is header plus one uint.
						ushort _cellIndex = 131;
						entity.RPC.OS.Append(_cellIndex);
						entity.RPC.OS.Append(entity.ID);
						UInt32Serializer.Append(entity.RPC.OS, itemModelID);
						entity.RPC.SendMessage(0);
						return true;
					}
					#endregion
					#region 132_BuyRechargeShopItem
					/// <summary>
					/// Forwards one uint item model ID with header index 132.
					/// </summary>
					public static bool Cell_132_BuyRechargeShopItem(Player entity, List<string> paramList)
					{
						ViStringIStream stream = new ViStringIStream();
							stream.Init(paramList);
						
						uint itemModelID = 0;
						if (!UInt32Serializer.Read(stream, ref itemModelID))
						{
							return false;
						}
						if (stream.RemainLength != 0)
						{
							return false;
						}

						if (ViDebuger.LogLevel == ViLogLevel.LogVerbose)
						{
							ViDebuger.Info("Cell_132_BuyRechargeShopItem", entity.ID, itemModelID);
						}
						entity.RPC.ResetSendStream();
						entity.RPC.OS.Append((ushort)60035);
						// Index 132; the layout is header plus one uint.
						ushort _cellIndex = 132;
						entity.RPC.OS.Append(_cellIndex);
						entity.RPC.OS.Append(entity.ID);
						UInt32Serializer.Append(entity.RPC.OS, itemModelID);
						entity.RPC.SendMessage(0);
						return true;
					}
					#endregion
					#region 133_BuyBlackShopItem
					/// <summary>
					/// Reads two uints, itemModelID then opNum, and sends both after an index-133
					/// header. Unlike the preceding shop handlers, it needs exactly two values:
					/// with only one, the second Read fails, and with three, the RemainLength check
					/// fails.
					/// </summary>
					public static bool Cell_133_BuyBlackShopItem(Player entity, List<string> paramList)
					{
						ViStringIStream stream = new ViStringIStream();
							stream.Init(paramList);
						
						uint itemModelID = 0;
						if (!UInt32Serializer.Read(stream, ref itemModelID))
						{
							return false;
						}
						uint opNum = 0;
						// opNum must follow itemModelID; reading it first would swap the meaning
						// of the two inputs.
						if (!UInt32Serializer.Read(stream, ref opNum))
						{
							return false;
						}
						// Checked only after both reads, so the remaining length reflects input
						// beyond the second value.
						if (stream.RemainLength != 0)
						{
							return false;
						}

						if (ViDebuger.LogLevel == ViLogLevel.LogVerbose)
						{
							// Both values are logged, in read order, after the entity ID.
							ViDebuger.Info("Cell_133_BuyBlackShopItem", entity.ID, itemModelID, opNum);
						}
						entity.RPC.ResetSendStream();
						entity.RPC.OS.Append((ushort)60035);
						ushort _cellIndex = 133;
						entity.RPC.OS.Append(_cellIndex);
						entity.RPC.OS.Append(entity.ID);
						// Written in the same order they were read: itemModelID, then opNum.
						UInt32Serializer.Append(entity.RPC.OS, itemModelID);
						UInt32Serializer.Append(entity.RPC.OS, opNum);
						entity.RPC.SendMessage(0);
						return true;
					}
					#endregion
					#region 134_GMAddMental
					/// <summary>
					/// Reads one uint mentalModelID and sends it under index 134. The payload shape
					/// is the same as the single-uint shop handlers; only the index differs.
					/// </summary>
					public static bool Cell_134_GMAddMental(Player entity, List<string> paramList)
					{
						ViStringIStream stream = new ViStringIStream();
							stream.Init(paramList);
						
						uint mentalModelID = 0;
						if (!UInt32Serializer.Read(stream, ref mentalModelID))
						{
							return false;
						}
						// Any input beyond the one uint makes the command fail.
						if (stream.RemainLength != 0)
						{
							return false;
						}

						if (ViDebuger.LogLevel == ViLogLevel.LogVerbose)
						{
							ViDebuger.Info("Cell_134_GMAddMental", entity.ID, mentalModelID);
						}
						entity.RPC.ResetSendStream();
						entity.RPC.OS.Append((ushort)60035);
						// Index 134 in the header.
						ushort _cellIndex = 134;
						entity.RPC.OS.Append(_cellIndex);
						entity.RPC.OS.Append(entity.ID);
						UInt32Serializer.Append(entity.RPC.OS, mentalModelID);
						entity.RPC.SendMessage(0);
						return true;
					}
					#endregion
					#region 135_PlayerRequestEquipMental
					/// <summary>
					/// Reads a byte mentalType, a uint petID and a ulong mentalID, in that order,
					/// and sends them under index 135. Each read uses the serializer matching its
					/// field's width, so the three values must appear in this sequence in
					/// paramList.
					/// </summary>
					public static bool Cell_135_PlayerRequestEquipMental(Player entity, List<string> paramList)
					{
						ViStringIStream stream = new ViStringIStream();
							stream.Init(paramList);
						
						byte mentalType = 0;
						// mentalType is read as a byte, so its range is 0 to 255; no further range
						// check is made here.
						if (!UInt8Serializer.Read(stream, ref mentalType))
						{
							return false;
						}
						uint petID = 0;
						if (!UInt32Serializer.Read(stream, ref petID))
						{
							return false;
						}
						ulong mentalID = 0;
						// The mental ID is read as 64-bit, unlike the 32-bit petID before it.
						if (!UInt64Serializer.Read(stream, ref mentalID))
						{
							return false;
						}
						// Exactly three values are accepted; a fourth fails here.
						if (stream.RemainLength != 0)
						{
							return false;
						}

						if (ViDebuger.LogLevel == ViLogLevel.LogVerbose)
						{
							ViDebuger.Info("Cell_135_PlayerRequestEquipMental", entity.ID, mentalType, petID, mentalID);
						}
						entity.RPC.ResetSendStream();
						entity.RPC.OS.Append((ushort)60035);
						ushort _cellIndex = 135;
						entity.RPC.OS.Append(_cellIndex);
						entity.RPC.OS.Append(entity.ID);
						// Appended with the same serializers and in the same order as they were
						// read, so the payload mirrors the input sequence.
						UInt8Serializer.Append(entity.RPC.OS, mentalType);
						UInt32Serializer.Append(entity.RPC.OS, petID);
						UInt64Serializer.Append(entity.RPC.OS, mentalID);
						entity.RPC.SendMessage(0);
						return true;
					}
					#endregion
					#region 136_PlayerRequestExchangeMental
					/// <summary>
					/// Reads mentalType, petID, newMentalID and oldMentalID, in that order, and
					/// sends them under index 136. It extends the index-135 layout with a second
					/// ulong.
					/// </summary>
					public static bool Cell_136_PlayerRequestExchangeMental(Player entity, List<string> paramList)
					{
						ViStringIStream stream = new ViStringIStream();
							stream.Init(paramList);
						
						byte mentalType = 0;
						if (!UInt8Serializer.Read(stream, ref mentalType))
						{
							return false;
						}
						uint petID = 0;
						if (!UInt32Serializer.Read(stream, ref petID))
						{
							return false;
						}
						ulong newMentalID = 0;
						// The new ID comes before the old one, both in the input and in the
						// payload.
						if (!UInt64Serializer.Read(stream, ref newMentalID))
						{
							return false;
						}
						ulong oldMentalID = 0;
						if (!UInt64Serializer.Read(stream, ref oldMentalID))
						{
							return false;
						}
						// Exactly four values are accepted; missing ones fail at their Read, and
						// extra ones fail here.
						if (stream.RemainLength != 0)
						{
							return false;
						}

						if (ViDebuger.LogLevel == ViLogLevel.LogVerbose)
						{
							ViDebuger.Info("Cell_136_PlayerRequestExchangeMental", entity.ID, mentalType, petID, newMentalID, oldMentalID);
						}
						entity.RPC.ResetSendStream();
						entity.RPC.OS.Append((ushort)60035);
						ushort _cellIndex = 136;
						entity.RPC.OS.Append(_cellIndex);
						entity.RPC.OS.Append(entity.ID);
						UInt8Serializer.Append(entity.RPC.OS, mentalType);
						UInt32Serializer.Append(entity.RPC.OS, petID);
						// Order here must match the reads: newMentalID first, then oldMentalID.
						UInt64Serializer.Append(entity.RPC.OS, newMentalID);
						UInt64Serializer.Append(entity.RPC.OS, oldMentalID);
						entity.RPC.SendMessage(0);
						return true;
					}
					#endregion
					#region 137_PlayerRequestTakeOffMental
					/// <summary>
					/// Reads a uint petID and a ulong mentalID and sends them under index 137.
					/// There is no leading type byte, unlike index 135.
					/// </summary>
					public static bool Cell_137_PlayerRequestTakeOffMental(Player entity, List<string> paramList)
					{
						ViStringIStream stream = new ViStringIStream();
							stream.Init(paramList);
						
						uint petID = 0;
						if (!UInt32Serializer.Read(stream, ref petID))
						{
							return false;
						}
						ulong mentalID = 0;
						// A missing second value fails here even when petID was read successfully.
						if (!UInt64Serializer.Read(stream, ref mentalID))
						{
							return false;
						}
						if (stream.RemainLength != 0)
						{
							return false;
						}

						if (ViDebuger.LogLevel == ViLogLevel.LogVerbose)
						{
							ViDebuger.Info("Cell_137_PlayerRequestTakeOffMental", entity.ID, petID, mentalID);
						}
						entity.RPC.ResetSendStream();
						entity.RPC.OS.Append((ushort)60035);
						ushort _cellIndex = 137;
						entity.RPC.OS.Append(_cellIndex);
						entity.RPC.OS.Append(entity.ID);
						// petID is appended before mentalID, matching the read order.
						UInt32Serializer.Append(entity.RPC.OS, petID);
						UInt64Serializer.Append(entity.RPC.OS, mentalID);
						entity.RPC.SendMessage(0);
						return true;
					}
					#endregion
					#region 138_PlayerRequestStrengthMental
					/// <summary>
					/// Reads one ulong mentalID and sends it under index 138.
					/// </summary>
					public static bool Cell_138_PlayerRequestStrengthMental(Player entity, List<string> paramList)
					{
						ViStringIStream stream = new ViStringIStream();
							stream.Init(paramList);
						
						ulong mentalID = 0;
						if (!UInt64Serializer.Read(stream, ref mentalID))
						{
							return false;
						}
						// Only the single 64-bit value is allowed; any further input rejects the
						// command.
						if (stream.RemainLength != 0)
						{
							return false;
						}

						if (ViDebuger.LogLevel == ViLogLevel.LogVerbose)
						{
							ViDebuger.Info("Cell_138_PlayerRequestStrengthMental", entity.ID, mentalID);
						}
						entity.RPC.ResetSendStream();
						entity.RPC.OS.Append((ushort)60035);
						ushort _cellIndex = 138;
						entity.RPC.OS.Append(_cellIndex);
						entity.RPC.OS.Append(entity.ID);
						// Payload is just the 64-bit ID after the header.
						UInt64Serializer.Append(entity.RPC.OS, mentalID);
						entity.RPC.SendMessage(0);
						return true;
					}
					#endregion
					#region 139_PlayerRequestComposeMental
					/// <summary>
					/// Reads a list of UInt64Property through UInt64PropertySerializer and sends it
					/// under index 139.
					/// </summary>
					public static bool Cell_139_PlayerRequestComposeMental(Player entity, List<string> paramList)
					{
						ViStringIStream stream = new ViStringIStream();
							stream.Init(paramList);
						
						// Starts as null and is assigned by Read; once Read returns true, the same
						// list is passed to the log and to Append.
						List<UInt64Property> mentalIDs = null; 
						if (!UInt64PropertySerializer.Read(stream, ref mentalIDs))
						{
							return false;
						}
						// Checked after the whole list has been read, so only input beyond the
						// list counts as leftover.
						if (stream.RemainLength != 0)
						{
							return false;
						}

						if (ViDebuger.LogLevel == ViLogLevel.LogVerbose)
						{
							ViDebuger.Info("Cell_139_PlayerRequestComposeMental", entity.ID, mentalIDs);
						}
						entity.RPC.ResetSendStream();
						entity.RPC.OS.Append((ushort)60035);
						ushort _cellIndex = 139;
						entity.RPC.OS.Append(_cellIndex);
						entity.RPC.OS.Append(entity.ID);
						// Written with the same serializer that read it, so the list's encoding in
						// the payload follows UInt64PropertySerializer.
						UInt64PropertySerializer.Append(entity.RPC.OS, mentalIDs);
						entity.RPC.SendMessage(0);
						return true;
					}
					#endregion
					#region 140_PlayerRequestRefreshRobList
					/// <summary>
					/// Takes no parameters and sends a header-only message under index 140.
					/// </summary>
					public static bool Cell_140_PlayerRequestRefreshRobList(Player entity, List<string> paramList)
					{
						ViStringIStream stream = new ViStringIStream();
							stream.Init(paramList);
						

						// With nothing to read, this is the only validation: any parameter at all
						// makes the method return false.
						if (stream.RemainLength != 0)
						{
							return false;
						}

						if (ViDebuger.LogLevel == ViLogLevel.LogVerbose)
						{
							ViDebuger.Info("Cell_140_PlayerRequestRefreshRobList", entity.ID);
						}
						entity.RPC.ResetSendStream();
						entity.RPC.OS.Append((ushort)60035);
						ushort _cellIndex = 140;
						entity.RPC.OS.Append(_cellIndex);
						entity.RPC.OS.Append(entity.ID);
						// The payload is empty; the message is just 60035, the index 140 and
						// entity.ID.
						entity.RPC.SendMessage(0);
						return true;
					}
					#endregion
					#region 141_PlayerRequestMentalCollect
					/// <summary>
					/// Takes no parameters and sends a header-only message under index 141; any
					/// input rejects the command.
					/// </summary>
					public static bool Cell_141_PlayerRequestMentalCollect(Player entity, List<string> paramList)
					{
						ViStringIStream stream = new ViStringIStream();
							stream.Init(paramList);
						

						// A non-empty paramList fails here, since no read consumes anything.
						if (stream.RemainLength != 0)
						{
							return false;
						}

						if (ViDebuger.LogLevel == ViLogLevel.LogVerbose)
						{
							ViDebuger.Info("Cell_141_PlayerRequestMentalCollect", entity.ID);
						}
						entity.RPC.ResetSendStream();
						entity.RPC.OS.Append((ushort)60035);
						// Index 141 is the only header value that differs from the other
						// parameterless handlers.
						ushort _cellIndex = 141;
						entity.RPC.OS.Append(_cellIndex);
						entity.RPC.OS.Append(entity.ID);
						entity.RPC.SendMessage(0);
						return true;
					}
					#endregion
					#region 142_PlayerRequestMentalMelt
					/// <summary>
					/// Reads a list of plain UInt64 through UInt64Serializer's list overload and
					/// sends it under index 142. This differs from index 139, which uses
					/// UInt64Property elements and UInt64PropertySerializer.
					/// </summary>
					public static bool Cell_142_PlayerRequestMentalMelt(Player entity, List<string> paramList)
					{
						ViStringIStream stream = new ViStringIStream();
							stream.Init(paramList);
						
						// Starts as null and is filled by the list Read; after a true result it is
						// forwarded unchanged.
						List<UInt64> mentalIDs = null; 
						if (!UInt64Serializer.Read(stream, ref mentalIDs))
						{
							return false;
						}
						if (stream.RemainLength != 0)
						{
							return false;
						}

						if (ViDebuger.LogLevel == ViLogLevel.LogVerbose)
						{
							ViDebuger.Info("Cell_142_PlayerRequestMentalMelt", entity.ID, mentalIDs);
						}
						entity.RPC.ResetSendStream();
						entity.RPC.OS.Append((ushort)60035);
						ushort _cellIndex = 142;
						entity.RPC.OS.Append(_cellIndex);
						entity.RPC.OS.Append(entity.ID);
						// Same serializer and list overload as the read, so the payload matches
						// the parsed input.
						UInt64Serializer.Append(entity.RPC.OS, mentalIDs);
						entity.RPC.SendMessage(0);
						return true;
					}
					#endregion
					#region 143_PlayerRequestStrengthAllMental
					/// <summary>
					/// Reads a uint petID followed by a list of MentalStrengthProperty, and sends
					/// both under index 143.
					/// </summary>
					public static bool Cell_143_PlayerRequestStrengthAllMental(Player entity, List<string> paramList)
					{
						ViStringIStream stream = new ViStringIStream();
							stream.Init(paramList);
						
						uint petID = 0;
						if (!UInt32Serializer.Read(stream, ref petID))
						{
							return false;
						}
						List<MentalStrengthProperty> mentalInfo = null; 
						// The list is read only after petID has succeeded, and it starts as null
						// until Read assigns it.
						if (!MentalStrengthPropertySerializer.Read(stream, ref mentalInfo))
						{
							return false;
						}
						// Checked after the list, so only data beyond both values counts as
						// leftover.
						if (stream.RemainLength != 0)
						{
							return false;
						}

						if (ViDebuger.LogLevel == ViLogLevel.LogVerbose)
						{
							ViDebuger.Info("Cell_143_PlayerRequestStrengthAllMental", entity.ID, petID, mentalInfo);
						}
						entity.RPC.ResetSendStream();
						entity.RPC.OS.Append((ushort)60035);
						ushort _cellIndex = 143;
						entity.RPC.OS.Append(_cellIndex);
						entity.RPC.OS.Append(entity.ID);
						// petID goes before the list, the same order as the reads.
						UInt32Serializer.Append(entity.RPC.OS, petID);
						MentalStrengthPropertySerializer.Append(entity.RPC.OS, mentalInfo);
						entity.RPC.SendMessage(0);
						return true;
					}
					#endregion
					#region 144_PlayerRequestMentalScoreReward
					/// <summary>
					/// Reads one uint rewardNum and sends it under index 144.
					/// </summary>
					public static bool Cell_144_PlayerRequestMentalScoreReward(Player entity, List<string> paramList)
					{
						ViStringIStream stream = new ViStringIStream();
							stream.Init(paramList);
						
						uint rewardNum = 0;
						if (!UInt32Serializer.Read(stream, ref rewardNum))
						{
							return false;
						}
						// Exactly one value is accepted.
						if (stream.RemainLength != 0)
						{
							return false;
						}

						if (ViDebuger.LogLevel == ViLogLevel.LogVerbose)
						{
							ViDebuger.Info("Cell_144_PlayerRequestMentalScoreReward", entity.ID, rewardNum);
						}
						entity.RPC.ResetSendStream();
						entity.RPC.OS.Append((ushort)60035);
						// Index 144 in the header; the payload is one uint.
						ushort _cellIndex = 144;
						entity.RPC.OS.Append(_cellIndex);
						entity.RPC.OS.Append(entity.ID);
						UInt32Serializer.Append(entity.RPC.OS, rewardNum);
						entity.RPC.SendMessage(0);
						return true;
					}
					#endregion
					#region 145_PlayerRequestMentalChange
					/// <summary>
					/// Reads one ulong mentalID and sends it under index 145. Its layout matches
					/// index 138, but the header index differs.
					/// </summary>
					public static bool Cell_145_PlayerRequestMentalChange(Player entity, List<string> paramList)
					{
						ViStringIStream stream = new ViStringIStream();
							stream.Init(paramList);
						
						ulong mentalID = 0;
						if (!UInt64Serializer.Read(stream, ref mentalID))
						{
							return false;
						}
						if (stream.RemainLength != 0)
						{
							return false;
						}

						if (ViDebuger.LogLevel == ViLogLevel.LogVerbose)
						{
							ViDebuger.Info("Cell_145_PlayerRequestMentalChange", entity.ID, mentalID);
						}
						entity.RPC.ResetSendStream();
						entity.RPC.OS.Append((ushort)60035);
						// 145 is the only thing separating this message from the index-138 one.
						ushort _cellIndex = 145;
						entity.RPC.OS.Append(_cellIndex);
						entity.RPC.OS.Append(entity.ID);
						UInt64Serializer.Append(entity.RPC.OS, mentalID);
						entity.RPC.SendMessage(0);
						return true;
					}
					#endregion
					#region 146_PlayerRequestEnterMarketShop
					/// <summary>
					/// Takes no parameters and sends a header-only message under index 146.
					/// </summary>
					public static bool Cell_146_PlayerRequestEnterMarketShop(Player entity, List<string> paramList)
					{
						ViStringIStream stream = new ViStringIStream();
							stream.Init(paramList);
						

						// Any parameter makes the command fail, because nothing is read before
						// this check.
						if (stream.RemainLength != 0)
						{
							return false;
						}

						if (ViDebuger.LogLevel == ViLogLevel.LogVerbose)
						{
							ViDebuger.Info("Cell_146_PlayerRequestEnterMarketShop", entity.ID);
						}
						entity.RPC.ResetSendStream();
						entity.RPC.OS.Append((ushort)60035);
						ushort _cellIndex = 146;
						entity.RPC.OS.Append(_cellIndex);
						entity.RPC.OS.Append(entity.ID);
						entity.RPC.SendMessage(0);
						return true;
					}
					#endregion
					#region 147_PlayerRequestActiveSkill
					/// <summary>
					/// Reads one uint skillModelID and sends it under index 147.
					/// </summary>
					public static bool Cell_147_PlayerRequestActiveSkill(Player entity, List<string> paramList)
					{
						ViStringIStream stream = new ViStringIStream();
							stream.Init(paramList);
						
						uint skillModelID = 0;
						if (!UInt32Serializer.Read(stream, ref skillModelID))
						{
							return false;
						}
						// Input after the single uint rejects the command.
						if (stream.RemainLength != 0)
						{
							return false;
						}

						if (ViDebuger.LogLevel == ViLogLevel.LogVerbose)
						{
							ViDebuger.Info("Cell_147_PlayerRequestActiveSkill", entity.ID, skillModelID);
						}
						entity.RPC.ResetSendStream();
						entity.RPC.OS.Append((ushort)60035);
						// Index 147 in the header.
						ushort _cellIndex = 147;
						entity.RPC.OS.Append(_cellIndex);
						entity.RPC.OS.Append(entity.ID);
						UInt32Serializer.Append(entity.RPC.OS, skillModelID);
						entity.RPC.SendMessage(0);
						return true;
					}
					#endregion
					#region 148_PlayerRequestLevelUpSpecialSkill
					/// <summary>
					/// Reads a uint petID and then a byte needFilterResult, and sends both under
					/// index 148.
					/// </summary>
					public static bool Cell_148_PlayerRequestLevelUpSpecialSkill(Player entity, List<string> paramList)
					{
						ViStringIStream stream = new ViStringIStream();
							stream.Init(paramList);
						
						uint petID = 0;
						if (!UInt32Serializer.Read(stream, ref petID))
						{
							return false;
						}
						byte needFilterResult = 0;
						// Read as a byte and forwarded as is: any value from 0 to 255 passes, and
						// no check here limits it to 0 or 1.
						if (!UInt8Serializer.Read(stream, ref needFilterResult))
						{
							return false;
						}
						if (stream.RemainLength != 0)
						{
							return false;
						}

						if (ViDebuger.LogLevel == ViLogLevel.LogVerbose)
						{
							ViDebuger.Info("Cell_148_PlayerRequestLevelUpSpecialSkill", entity.ID, petID, needFilterResult);
						}
						entity.RPC.ResetSendStream();
						entity.RPC.OS.Append((ushort)60035);
						ushort _cellIndex = 148;
						entity.RPC.OS.Append(_cellIndex);
						entity.RPC.OS.Append(entity.ID);
						UInt32Serializer.Append(entity.RPC.OS, petID);
						// Byte appended after petID, matching the read order.
						UInt8Serializer.Append(entity.RPC.OS, needFilterResult);
						entity.RPC.SendMessage(0);
						return true;
					}
					#endregion
					#region 149_PlayerRequestBreakNextSpecialSkill
					/// <summary>
					/// Reads one uint petID and sends it under index 149.
					/// </summary>
					public static bool Cell_149_PlayerRequestBreakNextSpecialSkill(Player entity, List<string> paramList)
					{
						ViStringIStream stream = new ViStringIStream();
							stream.Init(paramList);
						
						uint petID = 0;
						if (!UInt32Serializer.Read(stream, ref petID))
						{
							return false;
						}
						// Exactly one value is allowed.
						if (stream.RemainLength != 0)
						{
							return false;
						}

						if (ViDebuger.LogLevel == ViLogLevel.LogVerbose)
						{
							ViDebuger.Info("Cell_149_PlayerRequestBreakNextSpecialSkill", entity.ID, petID);
						}
						entity.RPC.ResetSendStream();
						entity.RPC.OS.Append((ushort)60035);
						ushort _cellIndex = 149;
						// Index 149; the payload matches index 150, which also sends one uint
						// petID.
						entity.RPC.OS.Append(_cellIndex);
						entity.RPC.OS.Append(entity.ID);
						UInt32Serializer.Append(entity.RPC.OS, petID);
						entity.RPC.SendMessage(0);
						return true;
					}
					#endregion
					#region 150_PlayerRequestOneKeyUpgrade
					/// <summary>
					/// Reads one uint petID and sends it under index 150; returns false on a
					/// missing value or leftover input.
					/// </summary>
					public static bool Cell_150_PlayerRequestOneKeyUpgrade(Player entity, List<string> paramList)
					{
						ViStringIStream stream = new ViStringIStream();
							stream.Init(paramList);
						
						uint petID = 0;
						if (!UInt32Serializer.Read(stream, ref petID))
						{
							return false;
						}
						if (stream.RemainLength != 0)
						{
							return false;
						}

						if (ViDebuger.LogLevel == ViLogLevel.LogVerbose)
						{
							ViDebuger.Info("Cell_150_PlayerRequestOneKeyUpgrade", entity.ID, petID);
						}
						entity.RPC.ResetSendStream();
						entity.RPC.OS.Append((ushort)60035);
						ushort _cellIndex = 150;
						// Index 150; only this value differs from the index-149 message.
						entity.RPC.OS.Append(_cellIndex);
						entity.RPC.OS.Append(entity.ID);
						UInt32Serializer.Append(entity.RPC.OS, petID);
						entity.RPC.SendMessage(0);
						return true;
					}
					#endregion
					#region 151_PlayerRequestLevelupTalent
					/// <summary>
					/// Reads a uint petID and a byte autoUpgrade and sends them under index 151.
					/// The layout matches index 148.
					/// </summary>
					public static bool Cell_151_PlayerRequestLevelupTalent(Player entity, List<string> paramList)
					{
						ViStringIStream stream = new ViStringIStream();
							stream.Init(paramList);
						
						uint petID = 0;
						if (!UInt32Serializer.Read(stream, ref petID))
						{
							return false;
						}
						byte autoUpgrade = 0;
						// autoUpgrade is taken as a raw byte (0 to 255) and is not narrowed to a
						// flag here.
						if (!UInt8Serializer.Read(stream, ref autoUpgrade))
						{
							return false;
						}
						if (stream.RemainLength != 0)
						{
							return false;
						}

						if (ViDebuger.LogLevel == ViLogLevel.LogVerbose)
						{
							ViDebuger.Info("Cell_151_PlayerRequestLevelupTalent", entity.ID, petID, autoUpgrade);
						}
						entity.RPC.ResetSendStream();
						entity.RPC.OS.Append((ushort)60035);
						ushort _cellIndex = 151;
						entity.RPC.OS.Append(_cellIndex);
						entity.RPC.OS.Append(entity.ID);
						// Payload order is petID, then the byte.
						UInt32Serializer.Append(entity.RPC.OS, petID);
						UInt8Serializer.Append(entity.RPC.OS, autoUpgrade);
						entity.RPC.SendMessage(0);
						return true;
					}
					#endregion
					#region 152_PlayerRequestEnterStoreSpace
					/// <summary>
					/// Reads a uint mapModelID and a byte flag and sends them under index 152.
					/// </summary>
					public static bool Cell_152_PlayerRequestEnterStoreSpace(Player entity, List<string> paramList)
					{
						ViStringIStream stream = new ViStringIStream();
							stream.Init(paramList);
						
						uint mapModelID = 0;
						if (!UInt32Serializer.Read(stream, ref mapModelID))
						{
							return false;
						}
						byte flag = 0;
						// flag is forwarded as read, with no range check beyond the byte's 0 to
						// 255.
						if (!UInt8Serializer.Read(stream, ref flag))
						{
							return false;
						}
						if (stream.RemainLength != 0)
						{
							return false;
						}

						if (ViDebuger.LogLevel == ViLogLevel.LogVerbose)
						{
							ViDebuger.Info("Cell_152_PlayerRequestEnterStoreSpace", entity.ID, mapModelID, flag);
						}
						entity.RPC.ResetSendStream();
						entity.RPC.OS.Append((ushort)60035);
						ushort _cellIndex = 152;
						entity.RPC.OS.Append(_cellIndex);
						entity.RPC.OS.Append(entity.ID);
						// mapModelID first, then flag, the same order as parsed.
						UInt32Serializer.Append(entity.RPC.OS, mapModelID);
						UInt8Serializer.Append(entity.RPC.OS, flag);
						entity.RPC.SendMessage(0);
						return true;
					}
					#endregion
					#region 153_PlayerRequestSweepStoreSpace
					/// <summary>
					/// Reads a uint mapModelID and a byte times and sends them under index 153. The
					/// layout is the same as index 152.
					/// </summary>
					public static bool Cell_153_PlayerRequestSweepStoreSpace(Player entity, List<string> paramList)
					{
						ViStringIStream stream = new ViStringIStream();
							stream.Init(paramList);
						
						uint mapModelID = 0;
						if (!UInt32Serializer.Read(stream, ref mapModelID))
						{
							return false;
						}
						byte times = 0;
						// Because times is read as a byte, it cannot exceed 255; a larger value
						// depends on the reader's byte parsing and is not accepted as a count
						// above that.
						if (!UInt8Serializer.Read(stream, ref times))
						{
							return false;
						}
						if (stream.RemainLength != 0)
						{
							return false;
						}

						if (ViDebuger.LogLevel == ViLogLevel.LogVerbose)
						{
							ViDebuger.Info("Cell_153_PlayerRequestSweepStoreSpace", entity.ID, mapModelID, times);
						}
						entity.RPC.ResetSendStream();
						entity.RPC.OS.Append((ushort)60035);
						ushort _cellIndex = 153;
						entity.RPC.OS.Append(_cellIndex);
						entity.RPC.OS.Append(entity.ID);
						// Same field order as the reads: map ID, then times.
						UInt32Serializer.Append(entity.RPC.OS, mapModelID);
						UInt8Serializer.Append(entity.RPC.OS, times);
						entity.RPC.SendMessage(0);
						return true;
					}
					#endregion
					#region 154_PlayerRequestMonthSign
					/// <summary>
					/// Reads one uint opMultiple and sends it under index 154.
					/// </summary>
					public static bool Cell_154_PlayerRequestMonthSign(Player entity, List<string> paramList)
					{
						ViStringIStream stream = new ViStringIStream();
							stream.Init(paramList);
						
						uint opMultiple = 0;
						if (!UInt32Serializer.Read(stream, ref opMultiple))
						{
							return false;
						}
						// Exactly one value is accepted.
						if (stream.RemainLength != 0)
						{
							return false;
						}

						if (ViDebuger.LogLevel == ViLogLevel.LogVerbose)
						{
							ViDebuger.Info("Cell_154_PlayerRequestMonthSign", entity.ID, opMultiple);
						}
						entity.RPC.ResetSendStream();
						entity.RPC.OS.Append((ushort)60035);
						// Index 154; the message is otherwise identical to the index-155 one.
						ushort _cellIndex = 154;
						entity.RPC.OS.Append(_cellIndex);
						entity.RPC.OS.Append(entity.ID);
						UInt32Serializer.Append(entity.RPC.OS, opMultiple);
						entity.RPC.SendMessage(0);
						return true;
					}
					#endregion
					#region 155_PlayerRequestMonthReSign
					/// <summary>
					/// Reads one uint opMultiple and sends it under index 155. Its payload layout
					/// matches index 154.
					/// </summary>
					public static bool Cell_155_PlayerRequestMonthReSign(Player entity, List<string> paramList)
					{
						ViStringIStream stream = new ViStringIStream();
							stream.Init(paramList);
						
						uint opMultiple = 0;
						if (!UInt32Serializer.Read(stream, ref opMultiple))
						{
							return false;
						}
						if (stream.RemainLength != 0)
						{
							return false;
						}

						if (ViDebuger.LogLevel == ViLogLevel.LogVerbose)
						{
							ViDebuger.Info("Cell_155_PlayerRequestMonthReSign", entity.ID, opMultiple);
						}
						entity.RPC.ResetSendStream();
						entity.RPC.OS.Append((ushort)60035);
						// Only this index separates the message from index 154.
						ushort _cellIndex = 155;
						entity.RPC.OS.Append(_cellIndex);
						entity.RPC.OS.Append(entity.ID);
						UInt32Serializer.Append(entity.RPC.OS, opMultiple);
						entity.RPC.SendMessage(0);
						return true;
					}
					#endregion
					#region 156_PlayerRequestReceiveSignRewrad
					/// <summary>
					/// Reads one byte rewardDay and sends it under index 156.
					/// </summary>
					public static bool Cell_156_PlayerRequestReceiveSignRewrad(Player entity, List<string> paramList)
					{
						ViStringIStream stream = new ViStringIStream();
							stream.Init(paramList);
						
						byte rewardDay = 0;
						// Read as a byte, so rewardDay ranges from 0 to 255; no other bound is
						// applied here.
						if (!UInt8Serializer.Read(stream, ref rewardDay))
						{
							return false;
						}
						if (stream.RemainLength != 0)
						{
							return false;
						}

						if (ViDebuger.LogLevel == ViLogLevel.LogVerbose)
						{
							ViDebuger.Info("Cell_156_PlayerRequestReceiveSignRewrad", entity.ID, rewardDay);
						}
						entity.RPC.ResetSendStream();
						entity.RPC.OS.Append((ushort)60035);
						ushort _cellIndex = 156;
						entity.RPC.OS.Append(_cellIndex);
						entity.RPC.OS.Append(entity.ID);
						// The single byte is the whole payload.
						UInt8Serializer.Append(entity.RPC.OS, rewardDay);
						entity.RPC.SendMessage(0);
						return true;
					}
					#endregion
					#region 157_PlayerRequestServerStartTime
					/// <summary>
					/// Takes no parameters and sends a header-only message under index 157.
					/// </summary>
					public static bool Cell_157_PlayerRequestServerStartTime(Player entity, List<string> paramList)
					{
						ViStringIStream stream = new ViStringIStream();
							stream.Init(paramList);
						

						// Any parameter at all makes the command return false.
						if (stream.RemainLength != 0)
						{
							return false;
						}

						if (ViDebuger.LogLevel == ViLogLevel.LogVerbose)
						{
							ViDebuger.Info("Cell_157_PlayerRequestServerStartTime", entity.ID);
						}
						entity.RPC.ResetSendStream();
						entity.RPC.OS.Append((ushort)60035);
						ushort _cellIndex = 157;
						entity.RPC.OS.Append(_cellIndex);
						entity.RPC.OS.Append(entity.ID);
						entity.RPC.SendMessage(0);
						return true;
					}
					#endregion
					#region 158_PlayerRequestTakeOnEquip
					/// <summary>
					/// Reads a uint petID and a ulong mentalID and sends them under index 158. The
					/// layout matches index 137 and index 161.
					/// </summary>
					public static bool Cell_158_PlayerRequestTakeOnEquip(Player entity, List<string> paramList)
					{
						ViStringIStream stream = new ViStringIStream();
							stream.Init(paramList);
						
						uint petID = 0;
						if (!UInt32Serializer.Read(stream, ref petID))
						{
							return false;
						}
						ulong mentalID = 0;
						// The second value must parse as 64-bit; if it is missing, the method
						// fails here.
						if (!UInt64Serializer.Read(stream, ref mentalID))
						{
							return false;
						}
						if (stream.RemainLength != 0)
						{
							return false;
						}

						if (ViDebuger.LogLevel == ViLogLevel.LogVerbose)
						{
							ViDebuger.Info("Cell_158_PlayerRequestTakeOnEquip", entity.ID, petID, mentalID);
						}
						entity.RPC.ResetSendStream();
						entity.RPC.OS.Append((ushort)60035);
						ushort _cellIndex = 158;
						entity.RPC.OS.Append(_cellIndex);
						entity.RPC.OS.Append(entity.ID);
						// Appended in read order: petID, then mentalID.
						UInt32Serializer.Append(entity.RPC.OS, petID);
						UInt64Serializer.Append(entity.RPC.OS, mentalID);
						entity.RPC.SendMessage(0);
						return true;
					}
					#endregion
					#region 159_PlayerRequestExchangeEquip
					/// <summary>
					/// Reads petID, newMentalID and oldMentalID and sends them under index 159.
					/// This is the index-136 layout without the leading type byte.
					/// </summary>
					public static bool Cell_159_PlayerRequestExchangeEquip(Player entity, List<string> paramList)
					{
						ViStringIStream stream = new ViStringIStream();
							stream.Init(paramList);
						
						uint petID = 0;
						if (!UInt32Serializer.Read(stream, ref petID))
						{
							return false;
						}
						ulong newMentalID = 0;
						if (!UInt64Serializer.Read(stream, ref newMentalID))
						{
							return false;
						}
						ulong oldMentalID = 0;
						// The old ID is read last, after the new one.
						if (!UInt64Serializer.Read(stream, ref oldMentalID))
						{
							return false;
						}
						// Exactly three values are accepted.
						if (stream.RemainLength != 0)
						{
							return false;
						}

						if (ViDebuger.LogLevel == ViLogLevel.LogVerbose)
						{
							ViDebuger.Info("Cell_159_PlayerRequestExchangeEquip", entity.ID, petID, newMentalID, oldMentalID);
						}
						entity.RPC.ResetSendStream();
						entity.RPC.OS.Append((ushort)60035);
						ushort _cellIndex = 159;
						entity.RPC.OS.Append(_cellIndex);
						entity.RPC.OS.Append(entity.ID);
						UInt32Serializer.Append(entity.RPC.OS, petID);
						// newMentalID precedes oldMentalID, as in the reads.
						UInt64Serializer.Append(entity.RPC.OS, newMentalID);
						UInt64Serializer.Append(entity.RPC.OS, oldMentalID);
						entity.RPC.SendMessage(0);
						return true;
					}
					#endregion
					#region 160_PlayerRequestInheritExchangeEquip
					/// <summary>
					/// Reads petID, newMentalID and oldMentalID and sends them under index 160. Its
					/// payload layout is identical to index 159.
					/// </summary>
					public static bool Cell_160_PlayerRequestInheritExchangeEquip(Player entity, List<string> paramList)
					{
						ViStringIStream stream = new ViStringIStream();
							stream.Init(paramList);
						
						uint petID = 0;
						if (!UInt32Serializer.Read(stream, ref petID))
						{
							return false;
						}
						ulong newMentalID = 0;
						if (!UInt64Serializer.Read(stream, ref newMentalID))
						{
							return false;
						}
						ulong oldMentalID = 0;
						if (!UInt64Serializer.Read(stream, ref oldMentalID))
						{
							return false;
						}
						// Input beyond the three values makes the command fail.
						if (stream.RemainLength != 0)
						{
							return false;
						}

						if (ViDebuger.LogLevel == ViLogLevel.LogVerbose)
						{
							ViDebuger.Info("Cell_160_PlayerRequestInheritExchangeEquip", entity.ID, petID, newMentalID, oldMentalID);
						}
						entity.RPC.ResetSendStream();
						entity.RPC.OS.Append((ushort)60035);
						// Index 160 is the only difference from the index-159 message.
						ushort _cellIndex = 160;
						entity.RPC.OS.Append(_cellIndex);
						entity.RPC.OS.Append(entity.ID);
						UInt32Serializer.Append(entity.RPC.OS, petID);
						UInt64Serializer.Append(entity.RPC.OS, newMentalID);
						UInt64Serializer.Append(entity.RPC.OS, oldMentalID);
						entity.RPC.SendMessage(0);
						return true;
					}
					#endregion
					#region 161_PlayerRequestTakeOffEquip
					/// <summary>
					/// Reads a uint petID and a ulong mentalID and sends them under index 161, with
					/// the same layout as index 158.
					/// </summary>
					public static bool Cell_161_PlayerRequestTakeOffEquip(Player entity, List<string> paramList)
					{
						ViStringIStream stream = new ViStringIStream();
							stream.Init(paramList);
						
						uint petID = 0;
						if (!UInt32Serializer.Read(stream, ref petID))
						{
							return false;
						}
						ulong mentalID = 0;
						if (!UInt64Serializer.Read(stream, ref mentalID))
						{
							return false;
						}
						// Exactly two values are accepted; a third fails here.
						if (stream.RemainLength != 0)
						{
							return false;
						}

						if (ViDebuger.LogLevel == ViLogLevel.LogVerbose)
						{
							ViDebuger.Info("Cell_161_PlayerRequestTakeOffEquip", entity.ID, petID, mentalID);
						}
						entity.RPC.ResetSendStream();
						entity.RPC.OS.Append((ushort)60035);
						// Index 161, the last index handled in this file.
						ushort _cellIndex = 161;
						entity.RPC.OS.Append(_cellIndex);
						entity.RPC.OS.Append(entity.ID);
						UInt32Serializer.Append(entity.RPC.OS, petID);
						UInt64Serializer.Append(entity.RPC.OS, mentalID);
						// As in every handler here, the send happens only after every read and
						// check has passed.
						entity.RPC.SendMessage(0);
						return true;
					}
					#endregion
				}

/*
 * A mixed request service of the App/Flags-era code: PK, auto mode, statistics, grail crafting,
 * CD-key and shop-sale requests go to the server through the connection (the server decides each);
 * the magic box requests and the power award are SimpleLogics' Game.Msg ones. Payment: ProcessTransaction only tracks the platform transactions
 * that are open; nothing is granted here.
 */
using System.Collections.Generic;
using log4net;

public sealed class GrailNetwork
{
    private static readonly ILog Log = LogManager.GetLogger(typeof(GrailNetwork));
    private static readonly GrailNetwork instance = new GrailNetwork();

    // Callers write both GrailNetwork.Instance() and GrailNetwork.Instance.PKMode(..).
    public delegate GrailNetwork Accessor();

    public static readonly Accessor Instance = GetNetworkClient;

    private enum Kind : byte
    {
        Statistics = 1, PkMode, PkRequest, AutoMode, CdKey, MagicUpgrade, MagicCompose, MakeGrail,
        PowerAward, ServerActivity, Time, Flush, CloseSale
    }

    // A request: its kind, then its fields in the order they were added.
    private sealed class Request : global::App.Messages.StreamMessage
    {
        public readonly global::Catalog.ItemInfo Body = new global::Catalog.ItemInfo();

        public Request(Kind kind)
        {
            Body.Write((byte)kind);
        }

        public override void Serialize(global::Catalog.ItemInfo stream)
        {
            stream.Write(Body.GetBytes(), Body.GetLength());
        }
    }

    private readonly HashSet<string> openTransactions = new HashSet<string>();

    // True until the daily sale has been looked at (the sale marker shows while it is set).
    public bool isNewIn = true;

    private GrailNetwork()
    {
    }

    public static GrailNetwork GetNetworkClient() { return instance; }
    public static GrailNetwork egq() { return instance; }
    public static GrailNetwork GetPowerManager() { return instance; }

    private static void Send(Request request)
    {
        global::Flags.NetworkManager.GetInstance().GetConnection().SendMessage(request);
    }

    public void SendStatistics(string key)
    {
        Request r = new Request(Kind.Statistics);
        r.Body.Write(key ?? string.Empty);
        Send(r);
    }

    public void a(string key) { SendStatistics(key); }

    public void SetInChannelPk(bool on)
    {
        Request r = new Request(Kind.PkMode);
        r.Body.Write(on);
        Send(r);
    }

    public void PKMode(bool on) { SetInChannelPk(on); }

    public void SendPKReq(uint roleId)
    {
        Request r = new Request(Kind.PkRequest);
        r.Body.Write(roleId);
        Send(r);
    }

    public void egq(uint roleId) { SendPKReq(roleId); }

    public void SetAutoMode(bool on)
    {
        Request r = new Request(Kind.AutoMode);
        r.Body.Write(on);
        Send(r);
    }

    // CD-key redemption: only sent; what it gives is the server's answer.
    public void SendCdKey(string cdKey)
    {
        Request r = new Request(Kind.CdKey);
        r.Body.Write(cdKey ?? string.Empty);
        Send(r);
    }

    // Soul jade upgrade of the magic box: the group, the jades with their counts, and the times (SimpleLogics' batch compose).
    public void MagicboxBatchCompose(uint groupId, ulong[] codes, uint[] counts, uint times)
    {
        Game.SimpleLogics.Instance.MagicboxBatchCompose(groupId, codes, counts, times);
    }

    // Magic box compose: the recipe, the material items and the extra slot's item (SimpleLogics' compose).
    public void MagicboxCompose(uint recipeId, ulong[] items, ulong extra)
    {
        Game.SimpleLogics.Instance.MagicboxCompose(recipeId, items, extra);
    }

    public void SendMakeGrail(uint formulaId, ulong[] items, ulong prepareId)
    {
        Send(ItemsRequest(Kind.MakeGrail, formulaId, items, prepareId));
    }

    private static Request ItemsRequest(Kind kind, uint id, ulong[] items, ulong extra)
    {
        Request r = new Request(kind);
        r.Body.Write(id);
        r.Body.Write((ushort)items.Length);
        foreach (ulong item in items) r.Body.Write(item);
        r.Body.Write(extra);
        return r;
    }

    public void RequestPowerAward() { Game.SimpleLogics.Instance.ReqPowerAward(); }
    public void OpenServerActivity() { Send(new Request(Kind.ServerActivity)); }
    public void RequestTime() { Send(new Request(Kind.Time)); }
    public void Flush() { Send(new Request(Kind.Flush)); }

    public bool CanShow() { return isNewIn; }

    // Looking at the daily sale: the first look tells the server to close it.
    public void ResetNewIn()
    {
        if (isNewIn)
        {
            isNewIn = false;
            Send(new Request(Kind.CloseSale));
        }
    }

    public void DeleteShopExpireAndSale() { ResetNewIn(); }

    // The power award of SimpleLogics: the award to take (0: none), the highest reached and the highest power.
    public bool HasMainPowerGain() { return Game.SimpleLogics.Instance.AnyPowerAward(); }
    public bool C() { return HasMainPowerGain(); }
    public int GetAwardIndex() { return Game.SimpleLogics.Instance.GetCurAwardId(); }
    public int GetCurrentTargetLevel() { return Game.SimpleLogics.Instance.MaxAwardId; }
    public uint GetSwapValue() { return (uint)Game.SimpleLogics.Instance.HighestPower; }

    // A platform store transaction: false opens it (the purchase waits for the server), true
    // finishes it. Nothing is credited here.
    public void ProcessTransaction(string key, bool finished)
    {
        if (string.IsNullOrEmpty(key))
        {
            return;
        }
        if (finished)
        {
            openTransactions.Remove(key);
        }
        else
        {
            openTransactions.Add(key);
        }
        Log.DebugFormat("Transaction {0} {1}", key, finished ? "finished" : "open, unpaid");
    }

    // The replies registered in Gameplay.ServerMessageHandler. Their layouts are not known on this
    // side, so they are only logged.
    private static void Received(int code, global::Flags.EquipSoulData data)
    {
        Log.DebugFormat("Message {0}: {1} bytes", code, data == null ? 0 : data.GetLength());
    }

    public void OnMessage529(global::Flags.EquipSoulData d) { Received(529, d); }
    public void OnMessage539(global::Flags.EquipSoulData d) { Received(539, d); }
    public void OnMessage1297(global::Flags.EquipSoulData d) { Received(1297, d); }
    public void OnMessage3345(global::Flags.EquipSoulData d) { Received(3345, d); }
    public void OnMessage3857(global::Flags.EquipSoulData d) { Received(3857, d); }
    public void OnMessage4614(global::Flags.EquipSoulData d) { Received(4614, d); }
    public void OnMessage5639(global::Flags.EquipSoulData d) { Received(5639, d); }
    public void OnMessage5648(global::Flags.EquipSoulData d) { Received(5648, d); }
    public void OnMessage6146(global::Flags.EquipSoulData d) { Received(6146, d); }
    public void OnMessage6160(global::Flags.EquipSoulData d) { Received(6160, d); }
    public void OnMessage6402(global::Flags.EquipSoulData d) { Received(6402, d); }
    public void OnMessage6658(global::Flags.EquipSoulData d) { Received(6658, d); }
    public void OnMessage7170(global::Flags.EquipSoulData d) { Received(7170, d); }
    public void OnMessage7426(global::Flags.EquipSoulData d) { Received(7426, d); }
    public void OnMessage7429(global::Flags.EquipSoulData d) { Received(7429, d); }
    public void OnMessage7938(global::Flags.EquipSoulData d) { Received(7938, d); }
    public void OnMessage7941(global::Flags.EquipSoulData d) { Received(7941, d); }
    public void OnMessage8198(global::Flags.EquipSoulData d) { Received(8198, d); }
    public void OnMessage8453(global::Flags.EquipSoulData d) { Received(8453, d); }
    public void OnMessage9744(global::Flags.EquipSoulData d) { Received(9744, d); }
    public void OnMessage14864(global::Flags.EquipSoulData d) { Received(14864, d); }
    public void OnMessage15376(global::Flags.EquipSoulData d) { Received(15376, d); }
}

// The members callers reach through GrailNetwork.Instance without calling it.
public static class GrailNetworkAccessor
{
    public static void PKMode(this GrailNetwork.Accessor accessor, bool on) { accessor().PKMode(on); }
    public static void ResetNewIn(this GrailNetwork.Accessor accessor) { accessor().ResetNewIn(); }

    public static void SendMakeGrail(this GrailNetwork.Accessor accessor, uint formulaId, ulong[] items, ulong prepareId)
    {
        accessor().SendMakeGrail(formulaId, items, prepareId);
    }
}

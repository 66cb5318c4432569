/*
 * Replaces traderapi.dll, the client library of the broker's trade server that ZenmeLia
 * imports (KNTradeInterface.KNTradeApi). It keeps a small exchange in memory, read from
 * traderapi.dat beside the library (operator, sub-accounts, exchanges, instruments, positions,
 * resting orders), and answers every request through the registered callback from a thread of
 * its own, with the message numbers and struct layouts that ApiCallBack reads (the C# structs of
 * LorsaTra.Trade, field for field). It contacts no address: the address passed in is ignored.
 * Market orders fill at once at the instrument's price.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

#if defined(__i386__)
#define CBCALL __attribute__((stdcall))
#else
#define CBCALL
#endif
#define EXPORT __attribute__((visibility("default")))

#define MARGIN_RATE 0.1
#define COMM_RATE 0.0001

/* Message numbers read by ApiCallBack */
enum
{
	M_INSTRUMENT = 1125, M_ORDER = 1126, M_POSITION = 1131, M_TRADE = 1132, M_TRADETOTAL = 1133,
	M_FUND = 1136, M_INVESTOR = 1144, M_CONNECTED = 1157, M_LOGIN = 1158, M_MODIFYRESP = 1160,
	M_EXCHANGESTATUS = 1163, M_MDLOGIN = 1248, M_SUBACCOUNT = 1536, M_RIGHTRESP = 1537,
	M_FUNDRIGHT = 1538, M_VOLUMERIGHT = 1539, M_PRODUCTRIGHT = 1540, M_MONITORRIGHT = 1545,
	M_FUNCRIGHT = 1546, M_RESETRESP = 1549, M_BSOFFSET = 1551, M_PRODUCTVOLUMELIMIT = 1552
};

/* ---- layouts of LorsaTra.Trade (TradeStruct.cs, RightStruct.cs) ---- */
typedef struct { int ErrorID; char ErrorMsg[81]; } ErrorInfo;
typedef struct { void *data; ErrorInfo ErrorInfo; int bIsLast; } MsgLparam;
typedef struct { char InstrumentID[31]; char ProductID[31]; } InstrumentField;
typedef struct
{
	char InvestorID[13]; char InstrumentID[31]; char OrderRef[13]; char UserID[16];
	char OrderPriceType; char Direction; char CombOffsetFlag[5]; char CombHedgeFlag[5];
	double LimitPrice; int VolumeTotalOriginal; char ExchangeID[9]; char OrderSysID[21];
	char OrderStatus; int VolumeTraded; int VolumeTotal; char InsertTime[9];
	int FrontID; int SessionID; int UserForceClose; char StatusMsg[81];
} OrderField;
typedef struct
{
	OrderField OrderField; char UserID[16]; char ProductID[31];
	double TradeAvgPrice; double PriceDiffer; double FrozenMargin; double FrozenCommission;
} OrderDetailField;
typedef struct { double Netting; double OutNetting; } PositionSummary;
typedef struct
{
	char InstrumentID[31]; char UserID[16]; char ProductID[31]; char ExchangeID[9];
	char Direction; char HedgeFlag;
	int TotalVolume; int TodayVolume; int AvailableVolumeToday; int AvailableVolumeLast; int CloseVolume;
	double LastSettlementPrice; double ExchangeMargin; double LastPrice; double AvgPrice;
	double OpenAvgPrice; double Margin; double PositionProfitByDate; double TotalProfitByDate;
	double FundValue; double PositionScale;
	int daysRemainDeliveryMonth; int daysRemainDeliveryDate; PositionSummary *Summary;
} PositionField;
typedef struct
{
	char InstrumentID[31]; char ExchangeID[9]; char TradeID[21]; char Direction; char OrderSysID[21];
	char OffsetFlag; char HedgeFlag; double Price; int Volume; char TradeTime[9]; int SequenceNo;
} TradeField;
typedef struct
{
	TradeField TradeField; char UserID[16]; char ProductID[31]; double Commission; int UserForceClose;
} TradeDetailField;
typedef struct
{
	char UserID[16]; char InstrumentID[31]; char ProductID[31]; char ExchangeID[9];
	char Direction; char OffsetFlag; char HedgeFlag; double Price; int Volume; double Commission;
} TradeTotalField;
typedef struct { struct { char AccountID[13]; double Commission; } TradingAccountField; double TotayDynamicFund; } FundField;
typedef struct { char InvestorID[13]; char InvestorName[81]; } InvestorField;
typedef struct { char TradingDay[9]; char SHFETime[9]; char DCETime[9]; char CZCETime[9]; char FFEXTime[9]; } RspUserLoginField;
typedef struct { int exchangeID; char instrumentStatus; } ExchangeStatus;
typedef struct { char UserID[16]; char Password[41]; } TSubAccountInfo;
typedef struct { int right; } MonitorRightRsp;
typedef struct { char account[16]; double risk_rate; double dynamic_fund; char flag; } FundRightField;
typedef struct { char account[16]; char product_id[31]; int order_open_volume; int cancel_count; char flag; } VolumeRightField;
typedef struct { char account[16]; char product_id[31]; char instrument_type; } ProductRightField;
typedef struct { char account[16]; char open_flag; char night_forbid; int remain_forbid; char flag; } BSOffsetRightField;
typedef struct
{
	char account[16]; char product_id[31]; int position_net_volume; int position_total_volume;
	int once_open_volume; char flag;
} ProductVolumeLimitRightField;
typedef struct
{
	char account[16]; char func_type; char func_name[41]; char description[256]; char func_body[1024]; char flag;
} FuncRightField;

/* ---- the exchange's state ---- */
typedef struct { char id[16]; char pwd[41]; int right; } Operator;
typedef struct { char id[16]; char pwd[41]; char name[81]; double fund, closeProfit, commission; int session, logged; } Account;
typedef struct { char name[9]; int number; char status; } Exchange;
typedef struct { char id[31]; char product[31]; char exchange[9]; double price; int mult; } Instrument;
typedef struct
{
	Account *acc; Instrument *ins; char dir, hedge;
	int total, today, closeVolume; double openAvg, closeProfit;
} Position;
/* A stored right: key account + product (or function name), record as sent */
typedef struct { char account[16]; char key[41]; void *rec; } Right;
typedef struct { int msg; size_t size; int n; Right *items; } RightTable;

#define MAXN 64
#define MAXREC 1024
static Operator ops[8];
static Account accs[MAXN];
static Exchange exs[8];
static Instrument ins[MAXN];
static Position pos[MAXREC];
static OrderDetailField orders[MAXREC];
static TradeDetailField trades[MAXREC];
static TradeTotalField totals[MAXREC];
static int nops, naccs, nexs, nins, npos, norders, ntrades, ntotals, loaded;
static int nextSession = 1, nextRef = 1, nextSysID = 1, nextTradeID = 1;
static RightTable fundRights = { M_FUNDRIGHT, sizeof(FundRightField) };
static RightTable volumeRights = { M_VOLUMERIGHT, sizeof(VolumeRightField) };
static RightTable productRights = { M_PRODUCTRIGHT, sizeof(ProductRightField) };
static RightTable bsOffsetRights = { M_BSOFFSET, sizeof(BSOffsetRightField) };
static RightTable volumeLimitRights = { M_PRODUCTVOLUMELIMIT, sizeof(ProductVolumeLimitRightField) };
static RightTable funcRights = { M_FUNCRIGHT, sizeof(FuncRightField) };
static pthread_mutex_t st = PTHREAD_MUTEX_INITIALIZER;

/* ---- the answering thread ---- */
typedef void (CBCALL *ApiCallBack)(int msgType, void *data, const char *username);
typedef struct Msg { struct Msg *next; int type; char user[16]; MsgLparam lp; PositionSummary sum; void *body; } Msg;
static ApiCallBack callBack;
static Msg *head, *tail;
static pthread_mutex_t mq = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t cq = PTHREAD_COND_INITIALIZER; /* signalled when the thread ends */
static pthread_t worker;
static int running;

/* The thread lives while messages wait and ends when the queue is empty; the next message
   starts a new one. No thread outlives its work, so none holds up the runtime's shutdown. */
static void *work(void *arg)
{
	pthread_mutex_lock(&mq);
	while (head)
	{
		Msg *m = head;
		head = m->next;
		if (!head)
			tail = NULL;
		ApiCallBack cb = callBack;
		pthread_mutex_unlock(&mq);
		if (cb)
			cb(m->type, &m->lp, m->user);
		free(m->body);
		free(m);
		pthread_mutex_lock(&mq);
	}
	running = 0;
	pthread_cond_broadcast(&cq);
	pthread_mutex_unlock(&mq);
	return arg;
}

static void copy(char *dst, const char *src, size_t n)
{
	snprintf(dst, n, "%s", src ? src : "");
}

/* A message: rec (len bytes) is copied and wrapped in a MsgLparam; a null rec sends the wrapper
   alone, with the error when errorId is not 0. */
static Msg *message(int type, const char *user, const void *rec, size_t len, int errorId, const char *errorMsg, int last)
{
	Msg *m = calloc(1, sizeof(Msg));
	m->type = type;
	copy(m->user, user, sizeof(m->user));
	if (rec)
	{
		m->body = malloc(len);
		memcpy(m->body, rec, len);
		m->lp.data = m->body;
	}
	m->lp.ErrorInfo.ErrorID = errorId;
	copy(m->lp.ErrorInfo.ErrorMsg, errorMsg, sizeof(m->lp.ErrorInfo.ErrorMsg));
	m->lp.bIsLast = last;
	return m;
}

static void post(Msg *m)
{
	pthread_mutex_lock(&mq);
	if (tail)
		tail->next = m;
	else
		head = m;
	tail = m;
	if (!running && pthread_create(&worker, NULL, work, NULL) == 0)
	{
		running = 1;
		pthread_detach(worker);
	}
	pthread_mutex_unlock(&mq);
}

static void answer(int type, const char *user, const void *rec, size_t len)
{
	post(message(type, user, rec, len, 0, "", 1));
}

static void reply(int type, const char *user, int errorId, const char *errorMsg)
{
	post(message(type, user, NULL, 0, errorId, errorMsg, 1));
}

/* ---- loading ---- */
static void load(void)
{
	char path[1024] = "traderapi.dat", line[512], kind[32], a[96], b[96], c[96], d[96], e[96];
	Dl_info info;
	if (loaded)
		return;
	loaded = 1;
	if (getenv("TRADERAPI_DATA"))
		copy(path, getenv("TRADERAPI_DATA"), sizeof(path));
	else if (dladdr((void *)load, &info) && info.dli_fname && strrchr(info.dli_fname, '/'))
		snprintf(path, sizeof(path), "%.*s/traderapi.dat", (int)(strrchr(info.dli_fname, '/') - info.dli_fname), info.dli_fname);
	FILE *f = fopen(path, "r");
	if (!f)
	{
		fprintf(stderr, "traderapi: cannot read %s\n", path);
		return;
	}
	while (fgets(line, sizeof(line), f))
	{
		int n = sscanf(line, "%31s %95s %95s %95s %95s %95s", kind, a, b, c, d, e);
		if (n < 3 || kind[0] == '#')
			continue;
		if (!strcmp(kind, "operator") && n >= 4 && nops < 8)
		{
			Operator *o = &ops[nops++];
			copy(o->id, a, sizeof(o->id));
			copy(o->pwd, b, sizeof(o->pwd));
			o->right = atoi(c);
		}
		else if (!strcmp(kind, "account") && n >= 5 && naccs < MAXN)
		{
			Account *x = &accs[naccs++];
			copy(x->id, a, sizeof(x->id));
			copy(x->pwd, b, sizeof(x->pwd));
			copy(x->name, c, sizeof(x->name));
			x->fund = atof(d);
		}
		else if (!strcmp(kind, "exchange") && n >= 4 && nexs < 8)
		{
			Exchange *x = &exs[nexs++];
			copy(x->name, a, sizeof(x->name));
			x->number = atoi(b);
			x->status = c[0];
		}
		else if (!strcmp(kind, "instrument") && n >= 6 && nins < MAXN)
		{
			Instrument *x = &ins[nins++];
			copy(x->id, a, sizeof(x->id));
			copy(x->product, b, sizeof(x->product));
			copy(x->exchange, c, sizeof(x->exchange));
			x->price = atof(d);
			x->mult = atoi(e);
		}
	}
	/* positions and orders, once every account and instrument is known */
	rewind(f);
	while (fgets(line, sizeof(line), f))
	{
		char g[96];
		int n = sscanf(line, "%31s %95s %95s %95s %95s %95s %95s", kind, a, b, c, d, e, g);
		Account *x = NULL;
		Instrument *y = NULL;
		for (int i = 0; i < naccs && n >= 6; i++)
			if (!strcmp(accs[i].id, a))
				x = &accs[i];
		for (int i = 0; i < nins && n >= 6; i++)
			if (!strcmp(ins[i].id, b))
				y = &ins[i];
		if (!x || !y)
			continue;
		if (!strcmp(kind, "position") && npos < MAXREC)
		{
			Position *p = &pos[npos++];
			p->acc = x;
			p->ins = y;
			p->dir = c[0];
			p->hedge = '1';
			p->total = atoi(d);
			p->openAvg = atof(e);
		}
		else if (!strcmp(kind, "order") && n >= 7 && norders < MAXREC)
		{
			OrderDetailField *o = &orders[norders++];
			OrderField *of = &o->OrderField;
			copy(of->InvestorID, x->id, sizeof(of->InvestorID));
			copy(of->UserID, x->id, sizeof(of->UserID));
			copy(of->InstrumentID, y->id, sizeof(of->InstrumentID));
			copy(of->ExchangeID, y->exchange, sizeof(of->ExchangeID));
			snprintf(of->OrderRef, sizeof(of->OrderRef), "%d", nextRef++);
			snprintf(of->OrderSysID, sizeof(of->OrderSysID), "%d", nextSysID++);
			of->OrderPriceType = '2';
			of->Direction = c[0];
			copy(of->CombOffsetFlag, d, sizeof(of->CombOffsetFlag));
			copy(of->CombHedgeFlag, "1", sizeof(of->CombHedgeFlag));
			of->VolumeTotalOriginal = of->VolumeTotal = atoi(e);
			of->LimitPrice = atof(g);
			of->OrderStatus = '3';
			of->FrontID = 1;
			of->SessionID = 0;
			copy(of->InsertTime, "09:00:00", sizeof(of->InsertTime));
			copy(of->StatusMsg, "未成交", sizeof(of->StatusMsg));
			copy(o->UserID, x->id, sizeof(o->UserID));
			copy(o->ProductID, y->product, sizeof(o->ProductID));
			if (d[0] == '0')
				o->FrozenMargin = of->LimitPrice * of->VolumeTotal * y->mult * MARGIN_RATE;
		}
	}
	fclose(f);
}

static Account *account(const char *id)
{
	for (int i = 0; id && i < naccs; i++)
		if (!strcmp(accs[i].id, id))
			return &accs[i];
	return NULL;
}

static Instrument *instrument(const char *id)
{
	for (int i = 0; id && i < nins; i++)
		if (!strcmp(ins[i].id, id))
			return &ins[i];
	return NULL;
}

static Position *position(Account *a, Instrument *y, char dir, char hedge, int create)
{
	for (int i = 0; i < npos; i++)
		if (pos[i].acc == a && pos[i].ins == y && pos[i].dir == dir && pos[i].hedge == hedge)
			return &pos[i];
	if (!create || npos == MAXREC)
		return NULL;
	Position *p = &pos[npos++];
	memset(p, 0, sizeof(*p));
	p->acc = a;
	p->ins = y;
	p->dir = dir;
	p->hedge = hedge;
	return p;
}

static double profit(Position *p)
{
	return (p->ins->price - p->openAvg) * p->total * p->ins->mult * (p->dir == '0' ? 1 : -1);
}

static double dynamicFund(Account *a)
{
	double fund = a->fund + a->closeProfit - a->commission;
	for (int i = 0; i < npos; i++)
		if (pos[i].acc == a)
			fund += profit(&pos[i]);
	return fund;
}

static void now(char *hms, char *day)
{
	time_t t = time(NULL);
	struct tm tm;
	localtime_r(&t, &tm);
	if (hms)
		strftime(hms, 9, "%H:%M:%S", &tm);
	if (day)
		strftime(day, 9, "%Y%m%d", &tm);
}

/* ---- records sent ---- */
static void sendFund(Account *a)
{
	FundField f = { 0 };
	copy(f.TradingAccountField.AccountID, a->id, sizeof(f.TradingAccountField.AccountID));
	f.TradingAccountField.Commission = a->commission;
	f.TotayDynamicFund = dynamicFund(a);
	answer(M_FUND, a->id, &f, sizeof(f));
}

static void sendPosition(Position *p)
{
	PositionField f;
	double value = p->ins->price * p->total * p->ins->mult, fund = dynamicFund(p->acc), opposite = 0;
	Position *q = position(p->acc, p->ins, p->dir == '0' ? '1' : '0', p->hedge, 0);
	if (q)
		opposite = p->ins->price * q->total * p->ins->mult;
	memset(&f, 0, sizeof(f));
	copy(f.InstrumentID, p->ins->id, sizeof(f.InstrumentID));
	copy(f.UserID, p->acc->id, sizeof(f.UserID));
	copy(f.ProductID, p->ins->product, sizeof(f.ProductID));
	copy(f.ExchangeID, p->ins->exchange, sizeof(f.ExchangeID));
	f.Direction = p->dir;
	f.HedgeFlag = p->hedge;
	f.TotalVolume = p->total;
	f.TodayVolume = f.AvailableVolumeToday = p->today;
	f.AvailableVolumeLast = p->total - p->today;
	f.CloseVolume = p->closeVolume;
	f.LastSettlementPrice = f.LastPrice = p->ins->price;
	f.AvgPrice = f.OpenAvgPrice = p->openAvg;
	f.Margin = f.ExchangeMargin = value * MARGIN_RATE;
	f.PositionProfitByDate = profit(p);
	f.TotalProfitByDate = f.PositionProfitByDate + p->closeProfit;
	f.FundValue = value;
	f.PositionScale = fund != 0 ? f.Margin / fund * 100 : 0;
	Msg *m = message(M_POSITION, p->acc->id, &f, sizeof(f), 0, "", 1);
	m->sum.Netting = value > opposite ? value - opposite : opposite - value;
	m->sum.OutNetting = value + opposite;
	((PositionField *)m->body)->Summary = &m->sum;
	post(m);
}

static OrderDetailField *newOrder(Account *a, Instrument *y, char dir, const char *offset, int volume, const char *hedge)
{
	if (norders == MAXREC)
		return NULL;
	OrderDetailField *o = &orders[norders++];
	OrderField *of = &o->OrderField;
	memset(o, 0, sizeof(*o));
	copy(of->InvestorID, a->id, sizeof(of->InvestorID));
	copy(of->UserID, a->id, sizeof(of->UserID));
	copy(of->InstrumentID, y->id, sizeof(of->InstrumentID));
	copy(of->ExchangeID, y->exchange, sizeof(of->ExchangeID));
	snprintf(of->OrderRef, sizeof(of->OrderRef), "%d", nextRef++);
	snprintf(of->OrderSysID, sizeof(of->OrderSysID), "%d", nextSysID++);
	of->OrderPriceType = '1';
	of->Direction = dir;
	copy(of->CombOffsetFlag, offset && *offset ? offset : "0", sizeof(of->CombOffsetFlag));
	copy(of->CombHedgeFlag, hedge && *hedge ? hedge : "1", sizeof(of->CombHedgeFlag));
	of->VolumeTotalOriginal = volume;
	of->FrontID = 1;
	of->SessionID = a->session;
	now(of->InsertTime, NULL);
	copy(o->UserID, a->id, sizeof(o->UserID));
	copy(o->ProductID, y->product, sizeof(o->ProductID));
	return o;
}

/* Fills a market order at the instrument's price: order, trade, trade total, position, fund. */
static int fill(Account *a, Instrument *y, char dir, const char *offset, int volume, const char *hedgeFlag)
{
	char hedge = hedgeFlag && *hedgeFlag ? hedgeFlag[0] : '1', offsetFlag = offset && *offset ? offset[0] : '0';
	Position *p = NULL;
	if (volume <= 0 || ntrades == MAXREC || ntotals == MAXREC)
		return -1;
	OrderDetailField *o = newOrder(a, y, dir, offset, volume, hedgeFlag);
	if (!o)
		return -1;
	OrderField *of = &o->OrderField;
	if (offsetFlag != '0')
	{
		p = position(a, y, dir == '0' ? '1' : '0', hedge, 0);
		if (!p || p->total < volume)
		{
			of->OrderStatus = '5';
			of->VolumeTotal = volume;
			copy(of->StatusMsg, "平仓量超过持仓量", sizeof(of->StatusMsg));
			answer(M_ORDER, a->id, o, sizeof(*o));
			return 0;
		}
	}
	double price = y->price, commission = price * volume * y->mult * COMM_RATE;
	of->OrderStatus = '0';
	of->VolumeTraded = volume;
	copy(of->StatusMsg, "全部成交", sizeof(of->StatusMsg));
	o->TradeAvgPrice = price;
	a->commission += commission;

	TradeDetailField *t = &trades[ntrades++];
	memset(t, 0, sizeof(*t));
	copy(t->TradeField.InstrumentID, y->id, sizeof(t->TradeField.InstrumentID));
	copy(t->TradeField.ExchangeID, y->exchange, sizeof(t->TradeField.ExchangeID));
	snprintf(t->TradeField.TradeID, sizeof(t->TradeField.TradeID), "%d", nextTradeID);
	copy(t->TradeField.OrderSysID, of->OrderSysID, sizeof(t->TradeField.OrderSysID));
	t->TradeField.Direction = dir;
	t->TradeField.OffsetFlag = offsetFlag;
	t->TradeField.HedgeFlag = hedge;
	t->TradeField.Price = price;
	t->TradeField.Volume = volume;
	t->TradeField.SequenceNo = nextTradeID++;
	now(t->TradeField.TradeTime, NULL);
	copy(t->UserID, a->id, sizeof(t->UserID));
	copy(t->ProductID, y->product, sizeof(t->ProductID));
	t->Commission = commission;

	TradeTotalField *s = NULL;
	for (int i = 0; i < ntotals && !s; i++)
		if (!strcmp(totals[i].UserID, a->id) && !strcmp(totals[i].InstrumentID, y->id) && totals[i].Direction == dir
			&& totals[i].OffsetFlag == offsetFlag && totals[i].HedgeFlag == hedge)
			s = &totals[i];
	if (!s)
	{
		s = &totals[ntotals++];
		memset(s, 0, sizeof(*s));
		copy(s->UserID, a->id, sizeof(s->UserID));
		copy(s->InstrumentID, y->id, sizeof(s->InstrumentID));
		copy(s->ProductID, y->product, sizeof(s->ProductID));
		copy(s->ExchangeID, y->exchange, sizeof(s->ExchangeID));
		s->Direction = dir;
		s->OffsetFlag = offsetFlag;
		s->HedgeFlag = hedge;
	}
	s->Price = (s->Price * s->Volume + price * volume) / (s->Volume + volume);
	s->Volume += volume;
	s->Commission += commission;

	if (offsetFlag == '0')
	{
		p = position(a, y, dir, hedge, 1);
		if (!p)
			return -1;
		p->openAvg = (p->openAvg * p->total + price * volume) / (p->total + volume);
		p->total += volume;
		p->today += volume;
	}
	else
	{
		/* close today ('3') takes today's lots first, any other close yesterday's first */
		double gain = (price - p->openAvg) * volume * y->mult * (p->dir == '0' ? 1 : -1);
		int last = p->total - p->today;
		int fromToday = offsetFlag == '3' ? (volume < p->today ? volume : p->today) : (volume > last ? volume - last : 0);
		p->today -= fromToday;
		p->total -= volume;
		p->closeVolume += volume;
		p->closeProfit += gain;
		a->closeProfit += gain;
	}
	answer(M_ORDER, a->id, o, sizeof(*o));
	answer(M_TRADE, a->id, t, sizeof(*t));
	answer(M_TRADETOTAL, a->id, s, sizeof(*s));
	sendPosition(p);
	sendFund(a);
	return 0;
}

/* ---- rights ---- */
static void storeRight(RightTable *t, const char *account, const char *key, const void *rec)
{
	Right *r = NULL;
	for (int i = 0; i < t->n && !r; i++)
		if (!strcmp(t->items[i].account, account) && !strcmp(t->items[i].key, key))
			r = &t->items[i];
	if (!r)
	{
		t->items = realloc(t->items, (t->n + 1) * sizeof(Right));
		r = &t->items[t->n++];
		copy(r->account, account, sizeof(r->account));
		copy(r->key, key, sizeof(r->key));
		r->rec = malloc(t->size);
	}
	memcpy(r->rec, rec, t->size);
}

/* Sends the stored records of an account (every account for an empty one), of one key if given. */
static void sendRights(RightTable *t, const char *account, const char *key)
{
	for (int i = 0; i < t->n; i++)
		if ((!account || !*account || !strcmp(t->items[i].account, account)) && (!key || !*key || !strcmp(t->items[i].key, key)))
			answer(t->msg, t->items[i].account, t->items[i].rec, t->size);
}

static int setRight(RightTable *t, const char *user, const char *key, const void *rec)
{
	pthread_mutex_lock(&st);
	load();
	Account *a = account(user);
	if (a)
	{
		storeRight(t, user, key, rec);
		reply(M_RIGHTRESP, user, 0, "");
		answer(t->msg, user, rec, t->size);
	}
	pthread_mutex_unlock(&st);
	return a ? 0 : -1;
}

static int qryRight(RightTable *t, const char *account, const char *key)
{
	pthread_mutex_lock(&st);
	load();
	sendRights(t, account, key);
	pthread_mutex_unlock(&st);
	return 0;
}

/* ---- exports ---- */
EXPORT int setMsgCallBack(ApiCallBack cb)
{
	pthread_mutex_lock(&mq);
	callBack = cb;
	pthread_mutex_unlock(&mq);
	return 1;
}

EXPORT int LoginOperator(char role, const char *address, const char *username, const char *password)
{
	Operator *o = NULL;
	pthread_mutex_lock(&st);
	load();
	for (int i = 0; i < nops && !o; i++)
		if (username && password && !strcmp(ops[i].id, username) && !strcmp(ops[i].pwd, password))
			o = &ops[i];
	if (!o)
		post(message(M_SUBACCOUNT, username, NULL, 0, 1, "操作员或密码错误", 1));
	for (int i = 0; o && i < naccs; i++)
	{
		TSubAccountInfo info = { 0 };
		copy(info.UserID, accs[i].id, sizeof(info.UserID));
		copy(info.Password, accs[i].pwd, sizeof(info.Password));
		post(message(M_SUBACCOUNT, username, &info, sizeof(info), 0, "", i == naccs - 1));
	}
	if (o)
	{
		MonitorRightRsp r = { o->right };
		answer(M_MONITORRIGHT, username, &r, sizeof(r));
	}
	pthread_mutex_unlock(&st);
	return 0;
}

EXPORT int ReqUserLogin(int apiType, const char *addr, const char *username, const char *password, const char *brokerid,
	const char *productInfo, const char *authCode, const char *pszFlowPath, int setIP)
{
	pthread_mutex_lock(&st);
	load();
	Account *a = account(username);
	if (!a || !password || strcmp(a->pwd, password))
	{
		reply(M_LOGIN, username, 3, "用户名或密码错误");
		pthread_mutex_unlock(&st);
		return 0;
	}
	a->logged = 1;
	a->session = ++nextSession;
	answer(M_CONNECTED, a->id, NULL, 0);
	RspUserLoginField login;
	now(login.SHFETime, login.TradingDay);
	copy(login.DCETime, login.SHFETime, 9);
	copy(login.CZCETime, login.SHFETime, 9);
	copy(login.FFEXTime, login.SHFETime, 9);
	answer(M_LOGIN, a->id, &login, sizeof(login));
	InvestorField investor = { 0 };
	copy(investor.InvestorID, a->id, sizeof(investor.InvestorID));
	copy(investor.InvestorName, a->name, sizeof(investor.InvestorName));
	answer(M_INVESTOR, a->id, &investor, sizeof(investor));
	for (int i = 0; i < nins; i++)
	{
		InstrumentField f = { 0 };
		copy(f.InstrumentID, ins[i].id, sizeof(f.InstrumentID));
		copy(f.ProductID, ins[i].product, sizeof(f.ProductID));
		post(message(M_INSTRUMENT, a->id, &f, sizeof(f), 0, "", i == nins - 1));
	}
	sendFund(a);
	for (int i = 0; i < nexs; i++)
	{
		ExchangeStatus s = { exs[i].number, exs[i].status };
		answer(M_EXCHANGESTATUS, a->id, &s, sizeof(s));
	}
	for (int i = 0; i < npos; i++)
		if (pos[i].acc == a && pos[i].total > 0)
			sendPosition(&pos[i]);
	for (int i = 0; i < norders; i++)
		if (!strcmp(orders[i].UserID, a->id))
			answer(M_ORDER, a->id, &orders[i], sizeof(orders[i]));
	for (int i = 0; i < ntrades; i++)
		if (!strcmp(trades[i].UserID, a->id))
			answer(M_TRADE, a->id, &trades[i], sizeof(trades[i]));
	for (int i = 0; i < ntotals; i++)
		if (!strcmp(totals[i].UserID, a->id))
			answer(M_TRADETOTAL, a->id, &totals[i], sizeof(totals[i]));
	pthread_mutex_unlock(&st);
	return 0;
}

EXPORT int ReqUserLoginMD(int apiType, const char *addr, const char *username, const char *password, const char *brokerid,
	const char *productInfo, const char *pszFlowPath)
{
	answer(M_MDLOGIN, username, NULL, 0);
	return 0;
}

EXPORT int ReqMarketOrderInsert(const char *UserID, const char *InstrumentID, char Direction, const char *CombOffsetFlag,
	int VolumeTotalOriginal, const char *CombHedgeFlag)
{
	pthread_mutex_lock(&st);
	load();
	Account *a = account(UserID);
	Instrument *y = instrument(InstrumentID);
	int ret = a && a->logged && y ? fill(a, y, Direction, CombOffsetFlag, VolumeTotalOriginal, CombHedgeFlag) : -1;
	pthread_mutex_unlock(&st);
	return ret;
}

/* The third argument (exchange id, or an exchange number in the other import) is not needed:
   the order system id is unique here. */
EXPORT int ReqCancelOrderAction(const char *UserID, const char *OrderSysID, const void *exchange)
{
	int ret = -1;
	pthread_mutex_lock(&st);
	load();
	for (int i = 0; i < norders && UserID && OrderSysID; i++)
	{
		OrderDetailField *o = &orders[i];
		char status = o->OrderField.OrderStatus;
		if (strcmp(o->UserID, UserID) || strcmp(o->OrderField.OrderSysID, OrderSysID))
			continue;
		if (status == '1' || status == '2' || status == '3' || status == '4')
		{
			o->OrderField.OrderStatus = '5';
			o->FrozenMargin = 0;
			copy(o->OrderField.StatusMsg, "已撤单", sizeof(o->OrderField.StatusMsg));
			answer(M_ORDER, UserID, o, sizeof(*o));
			ret = 0;
		}
		break;
	}
	pthread_mutex_unlock(&st);
	return ret;
}

EXPORT int ClearPosition(const char *UserID, int VolumeType, int PriceType, int ExchangeType)
{
	int ret = -1;
	pthread_mutex_lock(&st);
	load();
	Account *a = account(UserID);
	if (a && a->logged)
	{
		ret = 0;
		for (int i = 0; i < npos; i++)
			if (pos[i].acc == a && pos[i].total > 0)
			{
				char hedge[2] = { pos[i].hedge, 0 };
				fill(a, pos[i].ins, pos[i].dir == '0' ? '1' : '0', "1", pos[i].total, hedge);
			}
	}
	pthread_mutex_unlock(&st);
	return ret;
}

/* Counts of the position that an order of Direction would close: all its lots, today's, earlier. */
EXPORT void AccountInvestorOffset(const char *UserID, char HedgeFlag, char Direction, const char *InstrumentID, double OpenPrice,
	int *OpenVolume, int *CloseTodayVolume, int *CloseVolume)
{
	pthread_mutex_lock(&st);
	load();
	Account *a = account(UserID);
	Instrument *y = instrument(InstrumentID);
	Position *p = a && y ? position(a, y, Direction == '0' ? '1' : '0', HedgeFlag, 0) : NULL;
	*OpenVolume = p ? p->total : 0;
	*CloseTodayVolume = p ? p->today : 0;
	*CloseVolume = p ? p->total - p->today : 0;
	pthread_mutex_unlock(&st);
}

EXPORT int ReqSetFundRight(const char *userID, double risk_rate, double dynamic_fund, int bPermanent)
{
	FundRightField r = { 0 };
	copy(r.account, userID, sizeof(r.account));
	r.risk_rate = risk_rate;
	r.dynamic_fund = dynamic_fund;
	r.flag = bPermanent ? '1' : '0';
	return setRight(&fundRights, userID, "", &r);
}

EXPORT int ReqSetVolumeRight(const char *userID, const char *productID, int order_open_volume, int trade_volume, int cancel_count,
	int order_open_count, int bPermanent)
{
	VolumeRightField r = { 0 };
	copy(r.account, userID, sizeof(r.account));
	copy(r.product_id, productID, sizeof(r.product_id));
	r.order_open_volume = order_open_volume;
	r.cancel_count = cancel_count;
	r.flag = bPermanent ? '1' : '0';
	return setRight(&volumeRights, userID, productID, &r);
}

EXPORT int ReqSetProductVolumeLimitRight(const char *userID, const char *productID, int positionNetVolume, int positionTotalVolume,
	int onceOpenVolume, char permanentFlag)
{
	ProductVolumeLimitRightField r = { 0 };
	copy(r.account, userID, sizeof(r.account));
	copy(r.product_id, productID, sizeof(r.product_id));
	r.position_net_volume = positionNetVolume;
	r.position_total_volume = positionTotalVolume;
	r.once_open_volume = onceOpenVolume;
	r.flag = permanentFlag;
	return setRight(&volumeLimitRights, userID, productID, &r);
}

/* operatorFlag '1' removes the account's right on the product, any other value grants it. */
EXPORT int ReqSetSubProductRight(const char *userID, char operatorFlag, const char *productID, char instrumentType)
{
	ProductRightField r = { 0 };
	if (operatorFlag == '1')
	{
		int ret = -1;
		pthread_mutex_lock(&st);
		load();
		for (int i = 0; i < productRights.n; i++)
			if (userID && productID && !strcmp(productRights.items[i].account, userID) && !strcmp(productRights.items[i].key, productID))
			{
				free(productRights.items[i].rec);
				productRights.items[i] = productRights.items[--productRights.n];
				reply(M_RIGHTRESP, userID, 0, "");
				ret = 0;
				break;
			}
		pthread_mutex_unlock(&st);
		return ret;
	}
	copy(r.account, userID, sizeof(r.account));
	copy(r.product_id, productID, sizeof(r.product_id));
	r.instrument_type = instrumentType;
	return setRight(&productRights, userID, productID, &r);
}

EXPORT int ReqSetSubTradeRight(const char *userID, char nightForbid, int remain_forbid, char openFlag, char permanentFlag)
{
	BSOffsetRightField r = { 0 };
	copy(r.account, userID, sizeof(r.account));
	r.night_forbid = nightForbid;
	r.remain_forbid = remain_forbid;
	r.open_flag = openFlag;
	r.flag = permanentFlag;
	return setRight(&bsOffsetRights, userID, "", &r);
}

EXPORT int ReqSetFuncRight(const char *userID, const char *funcName, char funcType, const char *funcBody, const char *description,
	int bPermanent)
{
	FuncRightField r = { 0 };
	copy(r.account, userID, sizeof(r.account));
	copy(r.func_name, funcName, sizeof(r.func_name));
	copy(r.func_body, funcBody, sizeof(r.func_body));
	copy(r.description, description, sizeof(r.description));
	r.func_type = funcType;
	r.flag = bPermanent ? '1' : '0';
	return setRight(&funcRights, userID, funcName, &r);
}

EXPORT int ReqQryFundRight(const char *userID) { return qryRight(&fundRights, userID, NULL); }
EXPORT int ReqQryVolumeRight(const char *userID, const char *ProductID) { return qryRight(&volumeRights, userID, ProductID); }
EXPORT int ReqQryProductRight(const char *userID, const char *ProductID) { return qryRight(&productRights, userID, ProductID); }
EXPORT int ReqQrySubTradeRight(const char *userID) { return qryRight(&bsOffsetRights, userID, NULL); }
EXPORT int ReqQryFuncRight(const char *userID) { return qryRight(&funcRights, userID, NULL); }
EXPORT int ReqQryProductVolumeLimitRight(const char *userID, const char *ProductID) { return qryRight(&volumeLimitRights, userID, ProductID); }

/* ---- passwords ---- */
EXPORT int ReqModifyOperatorPassword(const char *userID, const char *operatorID, const char *passOrg, const char *passNew)
{
	Operator *o = NULL;
	pthread_mutex_lock(&st);
	load();
	for (int i = 0; i < nops && !o; i++)
		if (operatorID && !strcmp(ops[i].id, operatorID))
			o = &ops[i];
	if (o && passOrg && !strcmp(o->pwd, passOrg))
	{
		copy(o->pwd, passNew, sizeof(o->pwd));
		reply(M_MODIFYRESP, userID, 0, "");
	}
	else
		reply(M_MODIFYRESP, userID, 1, "原密码错误");
	pthread_mutex_unlock(&st);
	return 0;
}

EXPORT int ReqUserPasswordUpdate(const char *userID, const char *OldPassword, const char *NewPassword)
{
	pthread_mutex_lock(&st);
	load();
	Account *a = account(userID);
	if (a && OldPassword && !strcmp(a->pwd, OldPassword))
	{
		copy(a->pwd, NewPassword, sizeof(a->pwd));
		reply(M_MODIFYRESP, userID, 0, "");
	}
	else
		reply(M_MODIFYRESP, userID, 1, "原密码错误");
	pthread_mutex_unlock(&st);
	return 0;
}

EXPORT int ReqResetSubAccountPassword(const char *userID, const char *password)
{
	pthread_mutex_lock(&st);
	load();
	Account *a = account(userID);
	if (a && password && *password)
	{
		copy(a->pwd, password, sizeof(a->pwd));
		reply(M_RESETRESP, userID, 0, "");
	}
	else
		reply(M_RESETRESP, userID, 1, "分账户不存在");
	pthread_mutex_unlock(&st);
	return 0;
}

/* Ends the answering thread: messages not yet delivered are dropped, the one being delivered
   is finished. */
EXPORT int destroyAndQuit(void)
{
	pthread_mutex_lock(&mq);
	while (head)
	{
		Msg *m = head;
		head = m->next;
		free(m->body);
		free(m);
	}
	tail = NULL;
	while (running && !pthread_equal(worker, pthread_self()))
		pthread_cond_wait(&cq, &mq);
	pthread_mutex_unlock(&mq);
	return 0;
}

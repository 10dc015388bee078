/*
 * FL_KE.c - stand-in for the vendor's FL-net protocol library FL_KE.dll: one process is one node;
 * network is UDP on loopback; it is not the real protocol (no token, no FL-net frame formats).
 * It exists so that the C# control (src/FL_KE.cs) can run and be tested on Linux under Mono, where
 * DllImport("FL_KE.dll") loads libFL_KE.so. It keeps real state and sends real datagrams.
 *
 * Build: gcc -shared -fPIC -O2 -Wall -o libFL_KE.so stubs/FL_KE/FL_KE.c -lpthread
 *
 * PORTS
 *   node n (0..254) binds UDP  LocalIP:55000+n   (LocalIP "" -> 127.0.0.1; node 0 = monitor, listens only)
 *   "broadcast" = sendto LocalIP at every port 55000..55254 except the own one; unicast = 55000+dst.
 *   command servers (setting tool) UDP LocalIP:55100 and TCP LocalIP:55100.
 *   The node socket has no SO_REUSEADDR, so a second node with the same number cannot bind.
 *
 * NETWORK FRAMES (one UDP datagram each; integers little-endian)
 *   header, 12 bytes
 *     0  char[4]   "FLKE"
 *     4  uint8     type: 1 CYCLIC, 2 LEAVE, 3 REQUEST, 4 REPLY, 5 USER (user message)
 *     5  uint8     source node number
 *     6  uint8     destination node number (255 = all; CYCLIC and LEAVE are always 255)
 *     7  uint8     CYCLIC: 1 = periodic frame of the 100 ms timer, 0 = sent at once after a change
 *     8  uint32    sequence number of the sender
 *   CYCLIC (broadcast on link-in, every 100 ms and at once after each write/parameter change)
 *    12  uint8[10] node name      22 uint8[10] vendor name    32 uint8[10] maker type   42 2 pad
 *    44  int32 area 1 address (BYTES)   48 int32 area 1 size (BYTES)
 *    52  int32 area 2 address (WORDS)   56 int32 area 2 size (WORDS)
 *    60  int32 token watch time    64 int32 min frame interval    68 int32 run mode (1 run, 0 stop)
 *    72  area 1 data (size1 bytes), then area 2 data (size2 words, little-endian)
 *   LEAVE (broadcast when a node links out): header only
 *   REQUEST / REPLY / USER (unicast, or broadcast with dst 255)
 *    12  uint16 transaction code (request code, reply = request + 200, user message number)
 *    14  uint8  1 = sent to 255 (multicast)   15 pad
 *    16  int32  result (REPLY: 0 normal, 1 error, 2 not supported)
 *    20  uint32 block address                 24 int32 count (bytes or words; run/stop: command)
 *    28  int32  area 1 address (bytes)        32 int32 area 1 size (bytes)
 *    36  int32  area 2 address (words)        40 int32 area 2 size (words)
 *    44  int32  net param write mask (bit0 common area, bit1 node name)
 *    48  uint8[10] node name (net param write) or vendor name (vendor message)
 *    58  uint8[6]  sub code (vendor message)
 *    64  int32  data bytes n      68 int32 error bytes e      72 data[n], then error[e]
 *   Transaction codes: 65003 byte block read, 65004 byte block write, 65005 word block read,
 *   65006 word block write, 65007 net param read, 65008 net param write, 65009 stop, 65010 run,
 *   65011 profile read, 65013 log read, 65014 log clear, 65015 echo, 65016 vendor; replies +200.
 *
 * SETTING-TOOL COMMAND FRAMES (UDP datagram, or on TCP each frame preceded by uint32 LE length)
 *   request: "FLST", uint8 cmd, 3 pad, uint32 seq, payload
 *     1 read byte block   uint32 addr, int32 bytes
 *     2 write byte block  uint32 addr, int32 bytes, data[bytes]
 *     3 read word block   uint32 addr, int32 words
 *     4 write word block  uint32 addr, int32 words, data[words*2]
 *     5 write net param   int32 addr1, size1, addr2, size2 (all WORDS), uint8 name[10],
 *                         int32 mask (bit0 area, bit1 name)
 *     6 run/stop          int32 command (1 run, 0 stop)
 *     7 set IO            raw HFA_SLAVES_INFO (6476 bytes)
 *     8 set config param  raw HFA_CONFIG_PARAM (60 bytes), int32 mask (bit0 area, bit1 name,
 *                         bit2 token watch time, bit3 min frame interval)
 *     9 reset node        no payload
 *    10 token time measure  int32 1 start / 0 stop     11 data log measure  int32 1 / 0
 *   answer: "FLST", uint8 cmd|0x80, 3 pad, uint32 seq, int32 result, int32 join, int32 errBytes,
 *           int32 dataBytes, data[dataBytes] (read data on result 0, else the error bytes)
 *   Result and join start as 2 and 0; a NULL callback answers 2. On result 0 the stand-in applies
 *   the change to the own node (run mode, name/area, IO table, config values). A set-IO table that
 *   fails the IO checks is not applied and answered with 11. Commands 10/11 answer 0.
 *
 * CONVENTIONS
 *   Return codes: 0 normal, -1 invalid parameter (LinkIn: bad LocalIP), -10 trial limit,
 *   2 own node not linked in, 3 reply destination not on the link, 4 already linked in
 *   (ReadCommon: own node linked out), 5 request target not on the link, 7 link-in wait,
 *   11 invalid IO table.
 *   States: 0 LinkOut, 1 LinkIn, 2 LinkMonitor (node 0), 3 LinkInWait.
 *   Units: area 1 addresses/sizes in BYTES in the API (IO tables: words), area 2 in WORDS.
 *   Image: area 1 = 1024 bytes, area 2 = 8192 words, machine (little-endian) word order.
 *   Trial (GetProductMode is always 1): SetCommon refuses area 1 past bytes 0-15 and area 2 past
 *   words 0-15 with -10; a link lasts at most 60 minutes (LinkOut own, reason 3).
 *   Link-in: state 3, listen 300 ms for cyclic frames; bind failure (number in use) or a frame
 *   with the own number -> LinkIn(own, 1); area overlap with a peer -> LinkIn(own, 2); link-in
 *   timeout below 300 ms -> LinkInTimeout(own); else LinkIn(own, 0) and LinkIn(peer, 0) for known
 *   peers. Peers silent for 1 s or sending LEAVE -> LinkOut(peer, 1). Own number seen while
 *   linked in -> LEAVE, LinkOut(own, 2).
 *   A reply is passed on to the Recv callback even when it comes after its ReplyTimeout.
 *   Callbacks: API calls and the receive/timer threads queue events; one dispatcher thread calls
 *   them in order without holding the lock and ends after 500 ms without events. The setting-tool
 *   callbacks (results by reference) are called, also without the lock, from a thread that the
 *   command-server thread starts for each frame and waits for.
 *   Node name: 10 bytes NUL-padded. Own vendor "STAND-IN", maker type "LOOPBACK".
 *   Slave IO: the own node is the master; input areas live in the slaves' areas, output areas
 *   in the own send area; status areas are 19 words (w0 StatusNo/RemoteControl, w1-2 InputPoint,
 *   w3-4 OutputPoint, w5 MasterNodeNo, w6 bit0 MasterOffOutput bit1 RemoteOffOutput
 *   bit2 RemoteOffInput, w7-12 FreeData, w13-18 GeneralPurpose). A data area with size 0 or a
 *   status area with area byte 0 is absent.
 */
#define _GNU_SOURCE
#include <arpa/inet.h>
#include <errno.h>
#include <netinet/in.h>
#include <poll.h>
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <sys/epoll.h>
#include <sys/socket.h>
#include <time.h>
#include <unistd.h>

#define API __attribute__((visibility("default")))

/* ---- structs shared with src/FL_KE.cs (same field order, natural alignment) ---- */
typedef struct { uint32_t Address, Counter; } HFA_IP;
typedef struct { uint32_t Time; HFA_IP Log[10]; } HFA_LOG_IP_V3;
typedef struct { int32_t SendData, SendSockErr, SendNetErr, RecvData, RecvSockErr, RecvNetErr; } LOG_Protocol;
typedef struct { int32_t SendToken, SendCyclic, SendPeerToPeer, SendBroadcast,
                 RecvToken, RecvCyclic, RecvPeerToPeer, RecvBroadcast; } LOG_Frame;
typedef struct { int32_t RecvCyclicErr, CyclicAddrErr, CyclicCbnErr, CyclicTbnErr, CyclicBsizeErr; } LOG_Cyclic;
typedef struct { int32_t RecvCyclicErr, CyclicAddrErr, CyclicCbnErr, CyclicTbnErr, CyclicBsizeErr,
                 RecvCyclicErrTime; } HFA_LOG_Cyclic_V3;
typedef struct { int32_t Resend, RetryOut, RecvErr, SeqVerErr, SeqVerify; } LOG_Message;
typedef struct { int32_t Resend, RetryOut, RefreshCycleTime, RecvErr, SeqVerErr, SeqVerify,
                 RecvMessageErrTime; } HFA_LOG_Message_V3;
typedef struct { int32_t AckErr, VersionErr, SeqNoErr, NodeNoErr, TransactionCodeErr; } LOG_Ack;
typedef struct { int32_t Conflict, Destroy, Retry, KeepTimeout, WatchTimeout; } LOG_Token;
typedef struct { int32_t Conflict, Destroy, Retry, DestroyTime, RetryTime, KeepTimeoutTime, KeepTimeout,
                 WatchTimeout, WatchTimeoutTime, MaxHoldTime, MinHoldTime, MaxHoldTimeDetect,
                 HoldTimeMeasure, HoldTimeMeasureCount; } HFA_LOG_Token_V3;
typedef struct { int32_t ElapseTime, WaitFrame, LinkIn, LinkOut, LinkOutBySkip, AnotherLinkOut; } LOG_Link;
typedef struct { uint8_t LinkIn[256]; } LOG_Node;
typedef struct { int32_t Data[16]; } LOG_User;
typedef struct { LOG_Protocol Protocol; LOG_Frame Frame; LOG_Cyclic Cyclic; LOG_Message Message;
                 LOG_Ack Ack; LOG_Token Token; LOG_Link Link; LOG_Node Node; } LOG;
typedef struct { LOG_Protocol Protocol; LOG_Frame Frame; HFA_LOG_Cyclic_V3 Cyclic; HFA_LOG_Message_V3 Message;
                 LOG_Ack Ack; HFA_LOG_Token_V3 Token; LOG_Link Link; LOG_Node Node; LOG_User User;
                 HFA_LOG_IP_V3 IP; } HFA_LOG_V3;
typedef struct { int32_t Destroy, DestroyTime, Retry, RetryTime, KeepTimeout, KeepTimeoutTime, WatchTimeout,
                 WatchTimeoutTime, MaxHoldTime, MinHoldTime, MaxHoldTimeDetect, HoldTimeMeasure,
                 HoldTimeMeasureCount, RefreshCycleTime, RecvCyclic, RecvCyclicErr, RecvCyclicErrTime,
                 RecvMessageErr, RecvMessageErrTime; } HFA_LOG_TOKENTIME;
typedef struct { int32_t Addr1, Size1, Addr2, Size2; } HFA_COMMON_MEMORY;
typedef struct { int32_t NodeNo, Common1Addr, Common1Bytes, Common2Addr, Common2Words, TokenWatchTime,
                 MinFrameInterval; uint8_t NodeName[10], LocalIP[20]; } HFA_CONFIG_PARAM;
typedef struct { int32_t TokenOwner, MinFrameInterval, MaxRefreshCycle, RefreshCycle, RefreshCycleHigh,
                 RefreshCycleLow; } NETWORK;
typedef struct { int32_t Result; uint8_t Data[1024]; int32_t ErrBytes; } HFA_REPLY_DATA;
typedef struct { char VendorName[10], MakerType[10], NodeName[10];
                 int32_t Common1Addr, Common1Size, Common2Addr, Common2Size, TokenTimeout, MaxRefreshCycle,
                 RefreshCycle, MinFrameInterval, UpperStatus, LinkStatus, ProtocolVersion, MyNodeStatus; } NODE;
typedef struct { uint8_t Area; uint16_t Address; } HFA_ADDRESS;
typedef struct { uint8_t NodeNo; HFA_ADDRESS InDataAddress; uint16_t InDataSize, InputPoint;
                 HFA_ADDRESS OutDataAddress; uint16_t OutDataSize, OutputPoint;
                 HFA_ADDRESS InStatusAddress, OutStatusAddress; } HFA_SLAVE_INFO;
typedef struct { uint8_t Number; HFA_SLAVE_INFO Infos[249]; } HFA_SLAVES_INFO;
typedef struct { uint32_t InputPoint, OutputPoint; uint16_t MasterNodeNo;
                 uint8_t MasterOffOutput, RemoteOffOutput, RemoteOffInput;
                 uint16_t FreeData[6], GeneralPurpose[6]; } HFA_SLAVE_STATUS;
typedef struct { uint16_t StatusNo; HFA_SLAVE_STATUS InputStatus; } HFA_SLAVE_INPUT_STATUS;
typedef struct { uint16_t RemoteControl; HFA_SLAVE_STATUS OutputStatus; } HFA_SLAVE_OUTPUT_STATUS;

_Static_assert(sizeof(HFA_SLAVE_INFO) == 26, "HFA_SLAVE_INFO");
_Static_assert(sizeof(HFA_SLAVES_INFO) == 6476, "HFA_SLAVES_INFO");
_Static_assert(sizeof(NODE) == 80, "NODE");
_Static_assert(sizeof(HFA_SLAVE_STATUS) == 40, "HFA_SLAVE_STATUS");
_Static_assert(sizeof(HFA_SLAVE_INPUT_STATUS) == 44, "HFA_SLAVE_INPUT_STATUS");
_Static_assert(sizeof(HFA_SLAVE_OUTPUT_STATUS) == 44, "HFA_SLAVE_OUTPUT_STATUS");
_Static_assert(sizeof(HFA_CONFIG_PARAM) == 60, "HFA_CONFIG_PARAM");
_Static_assert(sizeof(HFA_REPLY_DATA) == 1032, "HFA_REPLY_DATA");
_Static_assert(sizeof(HFA_LOG_IP_V3) == 84, "HFA_LOG_IP_V3");
_Static_assert(sizeof(LOG) == 416, "LOG");
_Static_assert(sizeof(HFA_LOG_V3) == 612, "HFA_LOG_V3");
_Static_assert(sizeof(HFA_LOG_TOKENTIME) == 76, "HFA_LOG_TOKENTIME");

/* ---- callback table (order of the C# CALLBACKFUNC struct) ---- */
enum { CB_LINKIN, CB_LINKOUT, CB_REFRESH, CB_LOGCLEAR, CB_REQRB, CB_REQWB, CB_REQRW, CB_REQWW,
       CB_REPRB, CB_REPWB, CB_REPRW, CB_REPWW, CB_REPNPR, CB_REPNPW, CB_REPCE, CB_REPPROF, CB_REPLOG,
       CB_REPCLR, CB_REPECHO, CB_USER, CB_LINKINTO, CB_SENDTO, CB_REPLYTO, CB_SENDDONE, CB_ERROR,
       CB_REQVEN, CB_REPVEN, CB_REQNPW, CB_REQCE, CB_SLAVEIN, CB_SLAVEOUT, CB_INDATA, CB_INSTAT,
       CB_TMSTAT, CB_DLSTAT, CB_ST_RB, CB_ST_RW, CB_ST_WB, CB_ST_WW, CB_ST_NP, CB_ST_CE, CB_ST_IO,
       CB_ST_CFG, CB_ST_RESET, CB_COUNT };
_Static_assert(CB_COUNT == 44, "callback table");

typedef void (*fp_t)(void);
typedef void (*f_i)(int32_t);
typedef void (*f_ii)(int32_t, int32_t);
typedef void (*f_iii)(int32_t, int32_t, int32_t);
typedef void (*f_iui)(int32_t, uint32_t, int32_t);
typedef void (*f_iuip)(int32_t, uint32_t, int32_t, uint8_t *);
typedef void (*f_iiuipip)(int32_t, int32_t, uint32_t, int32_t, uint8_t *, int32_t, uint8_t *);
typedef void (*f_iiuiip)(int32_t, int32_t, uint32_t, int32_t, int32_t, uint8_t *);
typedef void (*f_iiip)(int32_t, int32_t, int32_t, uint8_t *);
typedef void (*f_iiiip)(int32_t, int32_t, int32_t, int32_t, uint8_t *);
typedef void (*f_iip)(int32_t, int32_t, uint8_t *);
typedef void (*f_iippip)(int32_t, int32_t, uint8_t *, uint8_t *, int32_t, uint8_t *);
typedef void (*f_np)(int32_t, int32_t, int32_t, int32_t, int32_t, void *, int32_t);
typedef void (*f_stread)(uint32_t, uint32_t, int32_t, HFA_REPLY_DATA *);
typedef void (*f_stwrite)(uint32_t, uint32_t, int32_t, void *, HFA_REPLY_DATA *);
typedef void (*f_stnp)(uint32_t, HFA_COMMON_MEMORY *, void *, int32_t, HFA_REPLY_DATA *, int32_t *);
typedef void (*f_strun)(uint32_t, int32_t, HFA_REPLY_DATA *);
typedef void (*f_stio)(uint32_t, HFA_SLAVES_INFO *, int32_t *);
typedef void (*f_stcfg)(uint32_t, HFA_CONFIG_PARAM *, int32_t, int32_t *, int32_t *);
typedef void (*f_streset)(uint32_t, int32_t *, int32_t *);

/* ---- constants ---- */
enum { PORT_BASE = 55000, CMD_PORT = 55100, JOIN_WAIT_MS = 300, CYCLE_MS = 100, SILENT_MS = 1000,
       TICK_MS = 20, DATA_OFS = 72, MAXDATA = 16384, NPEND = 256, DISP_IDLE_MS = 500 };
#define TRIAL_US (60LL * 60 * 1000000)
enum { F_CYCLIC = 1, F_LEAVE, F_REQ, F_REP, F_USER };
enum { TC_BREAD = 65003, TC_BWRITE, TC_WREAD, TC_WWRITE, TC_NPREAD, TC_NPWRITE, TC_STOP, TC_RUN,
       TC_PROFILE, TC_LOGREAD = 65013, TC_LOGCLEAR, TC_ECHO, TC_VENDOR, TC_REPLY = 200 };

/* ---- state (all protected by mx) ---- */
typedef struct {
    int present;
    uint8_t name[10], vendor[10], maker[10];
    int a1addr, a1size, a2addr, a2size, token, minframe, run;
    int64_t last_us, per_us;    /* last frame, last periodic frame */
    int period_us, maxper_us;   /* measured cyclic period */
} nodeinfo;

typedef struct ev {
    struct ev *next;
    int cb, n, nerr;
    int32_t a[7];
    uint8_t vn[10], sub[6];
    uint8_t *buf;               /* n data bytes, then nerr error bytes */
} ev;

typedef struct { int tcode, result; uint32_t addr; int count, a1addr, a1size, a2addr, a2size, mask;
                 const uint8_t *name, *sub, *data, *err; int n, nerr; } msg_t;

static pthread_mutex_t mx = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t cv = PTHREAD_COND_INITIALIZER;
static fp_t g_cb[CB_COUNT];
static ev *q_head, *q_tail;
static int g_run_threads, g_attached, g_disp;
static pthread_t th_rx, th_timer;

static nodeinfo me = { .vendor = "STAND-IN", .maker = "LOOPBACK", .token = 255, .run = 1 };
static nodeinfo peer[256];
static int g_state, g_node = -1, g_sock = -1, g_joinfail, g_ep = -1;
static uint32_t g_ip, g_seq;
static int64_t g_join_us, g_link_us, g_next_us;
static int g_to_linkin, g_to_send, g_to_reply;
static uint16_t c1[512], c2[8192];
#define B1 ((uint8_t *)c1)
static HFA_LOG_V3 g_log;
static int64_t g_log_us;
static struct { int used, dst, tcode; int64_t deadline; } pend[NPEND];
static struct { int valid, a1addr, a1size, a2addr, a2size, mask; uint8_t name[10]; } npreq[256];
static struct { int on; uint32_t id; int64_t start_us, first_tx, last_tx, last_rx; int rx, tx, maxhold, minhold; } tm;
static struct { int on; uint32_t id; int64_t start_us, stop_us; HFA_IP log[10]; } dl;
static HFA_SLAVES_INFO g_io;
static uint8_t txb[DATA_OFS + 2 * MAXDATA], rxb[65536];

typedef struct { int tcp, fd, run; char ip[32]; pthread_t th, job; } srv_t;
static srv_t srv[2] = { { 0, -1, 0, "", 0, 0 }, { 1, -1, 0, "", 0, 0 } };

#define LOCK pthread_mutex_lock(&mx)
#define UNLOCK pthread_mutex_unlock(&mx)

/* ---- helpers ---- */
static int64_t now_us(void)
{
    struct timespec t;
    clock_gettime(CLOCK_MONOTONIC, &t);
    return t.tv_sec * 1000000LL + t.tv_nsec / 1000;
}
static void w16(uint8_t *p, uint32_t v) { p[0] = v; p[1] = v >> 8; }
static void w32(uint8_t *p, uint32_t v) { p[0] = v; p[1] = v >> 8; p[2] = v >> 16; p[3] = v >> 24; }
static int r16(const uint8_t *p) { return p[0] | p[1] << 8; }
static int32_t r32(const uint8_t *p) { return (int32_t)(p[0] | p[1] << 8 | p[2] << 16 | (uint32_t)p[3] << 24); }
static int own(void) { return g_node < 0 ? 0 : g_node; }
static int linked(void) { return g_state == 1 || g_state == 2; }
static int on_link(int n) { return linked() && n >= 1 && n <= 254 && peer[n].present; }

/* text address (NUL-terminated within 32 bytes, "" -> 127.0.0.1) */
static int parse_ip(const char *s, char *out, struct in_addr *a)
{
    char b[32] = "";
    if (s) strncpy(b, s, 31);
    if (!b[0]) strcpy(b, "127.0.0.1");
    if (inet_pton(AF_INET, b, a) != 1) return -1;
    strcpy(out, b);
    return 0;
}

static void *disp_main(void *u);

/* queue an event for the dispatcher, starting one if none runs (lock held) */
static ev *post(int cb, int a0, int a1, int a2, int a3)
{
    ev *e = calloc(1, sizeof *e);
    pthread_t th;
    e->cb = cb; e->a[0] = a0; e->a[1] = a1; e->a[2] = a2; e->a[3] = a3;
    if (q_tail) q_tail->next = e; else q_head = e;
    q_tail = e;
    if (!g_disp && !pthread_create(&th, NULL, disp_main, NULL)) { g_disp = 1; pthread_detach(th); }
    pthread_cond_signal(&cv);
    return e;
}
static void attach(ev *e, const void *d, int n, const void *er, int ne)
{
    e->buf = malloc(n + ne + 1);
    if (n) memcpy(e->buf, d, n);
    if (ne) memcpy(e->buf + n, er, ne);
    e->n = n; e->nerr = ne;
}

static void call(ev *e, fp_t f)
{
    int32_t *a = e->a;
    uint8_t *d = e->n ? e->buf : NULL, *er = e->nerr ? e->buf + e->n : NULL;
    switch (e->cb) {
    case CB_LINKINTO: case CB_SLAVEOUT: case CB_INDATA: case CB_INSTAT: ((f_i)f)(a[0]); break;
    case CB_LINKIN: case CB_LINKOUT: case CB_LOGCLEAR: case CB_REPLYTO: case CB_REQCE: case CB_SLAVEIN:
    case CB_TMSTAT: case CB_DLSTAT: ((f_ii)f)(a[0], a[1]); break;
    case CB_REFRESH: case CB_SENDDONE: ((f_iii)f)(a[0], a[1], a[2]); break;
    case CB_REQRB: case CB_REQRW: ((f_iui)f)(a[0], (uint32_t)a[1], a[2]); break;
    case CB_REQWB: case CB_REQWW: ((f_iuip)f)(a[0], (uint32_t)a[1], a[2], d); break;
    case CB_REPRB: case CB_REPRW: ((f_iiuipip)f)(a[0], a[1], (uint32_t)a[2], a[3], d, e->nerr, er); break;
    case CB_REPWB: case CB_REPWW: ((f_iiuiip)f)(a[0], a[1], (uint32_t)a[2], a[3], e->nerr, er); break;
    case CB_REPNPR: case CB_REPNPW: case CB_REPCLR: ((f_iiip)f)(a[0], a[1], e->nerr, er); break;
    case CB_REPPROF: case CB_REPLOG: ((f_iiip)f)(a[0], a[1], e->n, d); break;
    case CB_USER: ((f_iiip)f)(a[0], a[1], e->n, d); break;
    case CB_REPCE: ((f_iiiip)f)(a[0], a[1], a[2], e->nerr, er); break;
    case CB_REPECHO: ((f_iip)f)(a[0], e->n, d); break;
    case CB_REQVEN: case CB_REPVEN: ((f_iippip)f)(a[0], a[1], e->vn, e->sub, e->n, d); break;
    case CB_REQNPW: ((f_np)f)(a[0], a[1], a[2], a[3], a[4], e->buf, a[5]); break;
    }
}

/* The dispatcher ends after DISP_IDLE_MS without events (post starts a new one) and nobody joins
   it: Mono waits at exit for every thread that has called into managed code while it lives, and
   a join at exit would wait for a thread that Mono no longer lets in. */
static void *disp_main(void *u)
{
    (void)u;
    LOCK;
    for (;;) {
        struct timespec due;
        clock_gettime(CLOCK_REALTIME, &due);
        due.tv_sec += DISP_IDLE_MS / 1000;
        due.tv_nsec += DISP_IDLE_MS % 1000 * 1000000L;
        if (due.tv_nsec >= 1000000000L) { due.tv_sec++; due.tv_nsec -= 1000000000L; }
        while (!q_head && g_run_threads && pthread_cond_timedwait(&cv, &mx, &due) != ETIMEDOUT) {}
        if (!q_head || !g_run_threads) break;
        ev *e = q_head;
        q_head = e->next;
        if (!q_head) q_tail = NULL;
        fp_t f = g_cb[e->cb];
        UNLOCK;
        if (f) call(e, f);
        free(e->buf);
        free(e);
        LOCK;
    }
    g_disp = 0;
    UNLOCK;
    return NULL;
}

/* ---- sending (lock held) ---- */
static void hdr(uint8_t *f, int type, int dst)
{
    memcpy(f, "FLKE", 4);
    f[4] = type; f[5] = own(); f[6] = dst; f[7] = 0;
    w32(f + 8, ++g_seq);
}
static void send_to(int node, const uint8_t *f, int len)
{
    struct sockaddr_in a = { .sin_family = AF_INET, .sin_port = htons(PORT_BASE + node) };
    a.sin_addr.s_addr = g_ip;
    if (sendto(g_sock, f, len, 0, (struct sockaddr *)&a, sizeof a) >= 0) g_log.Protocol.SendData++;
    else g_log.Protocol.SendSockErr++;
}
static void send_all(const uint8_t *f, int len)
{
    for (int n = 0; n <= 254; n++)
        if (n != g_node) send_to(n, f, len);
}
static void period_upd(nodeinfo *p, int64_t t)
{
    if (p->per_us) {
        p->period_us = (int)(t - p->per_us);
        if (p->period_us > p->maxper_us) p->maxper_us = p->period_us;
    }
    p->per_us = t;
}
static void send_cyclic(int periodic)
{
    if (g_state != 1 || g_sock < 0) return;
    uint8_t *f = txb;
    hdr(f, F_CYCLIC, 255);
    f[7] = periodic;
    memcpy(f + 12, me.name, 10); memcpy(f + 22, me.vendor, 10); memcpy(f + 32, me.maker, 10);
    f[42] = f[43] = 0;
    w32(f + 44, me.a1addr); w32(f + 48, me.a1size); w32(f + 52, me.a2addr); w32(f + 56, me.a2size);
    w32(f + 60, me.token); w32(f + 64, me.minframe); w32(f + 68, me.run);
    memcpy(f + DATA_OFS, B1 + me.a1addr, me.a1size);
    memcpy(f + DATA_OFS + me.a1size, c2 + me.a2addr, 2 * me.a2size);
    send_all(f, DATA_OFS + me.a1size + 2 * me.a2size);
    g_log.Frame.SendCyclic++;
    if (periodic) {
        int64_t t = now_us();
        period_upd(&me, t);
        if (tm.on) { tm.tx++; if (!tm.first_tx) tm.first_tx = t; tm.last_tx = t; }
    }
}
static void send_msg(int type, int dst, const msg_t *m)
{
    uint8_t *f = txb;
    hdr(f, type, dst);
    w16(f + 12, m->tcode); f[14] = dst == 255; f[15] = 0;
    w32(f + 16, m->result); w32(f + 20, m->addr); w32(f + 24, m->count);
    w32(f + 28, m->a1addr); w32(f + 32, m->a1size); w32(f + 36, m->a2addr); w32(f + 40, m->a2size);
    w32(f + 44, m->mask);
    memset(f + 48, 0, 16);
    if (m->name) memcpy(f + 48, m->name, 10);
    if (m->sub) memcpy(f + 58, m->sub, 6);
    w32(f + 64, m->n); w32(f + 68, m->nerr);
    if (m->n) memcpy(f + DATA_OFS, m->data, m->n);
    if (m->nerr) memcpy(f + DATA_OFS + m->n, m->err, m->nerr);
    if (dst == 255) { send_all(f, DATA_OFS + m->n + m->nerr); g_log.Frame.SendBroadcast++; }
    else { send_to(dst, f, DATA_OFS + m->n + m->nerr); g_log.Frame.SendPeerToPeer++; }
}

/* ---- own node info, log ---- */
static void fill_node(NODE *o, const nodeinfo *p, int is_own)
{
    memset(o, 0, sizeof *o);
    memcpy(o->VendorName, p->vendor, 10); memcpy(o->MakerType, p->maker, 10); memcpy(o->NodeName, p->name, 10);
    o->Common1Addr = p->a1addr; o->Common1Size = p->a1size; o->Common2Addr = p->a2addr; o->Common2Size = p->a2size;
    o->TokenTimeout = p->token;
    o->MaxRefreshCycle = p->maxper_us / 1000;
    o->RefreshCycle = p->period_us / 1000;
    o->MinFrameInterval = p->minframe;
    o->UpperStatus = p->run ? 0x8000 : 0;
    o->LinkStatus = is_own ? g_state == 1 : 1;
    o->ProtocolVersion = 1;
    o->MyNodeStatus = is_own ? g_state : 1;
}
static void log_v3(HFA_LOG_V3 *l)
{
    int64_t t = now_us();
    *l = g_log;
    l->Message.RefreshCycleTime = me.period_us / 1000;
    l->Link.ElapseTime = linked() ? (int32_t)((t - g_link_us) / 1000000) : 0;
    memset(l->Node.LinkIn, 0, 256);
    if (g_state == 1) l->Node.LinkIn[g_node] = 1;
    for (int n = 1; n <= 254; n++)
        if (on_link(n)) l->Node.LinkIn[n] = 1;
    l->IP.Time = (uint32_t)((t - g_log_us) / 1000000);
}
static void log_old(LOG *o)
{
    HFA_LOG_V3 l;
    log_v3(&l);
    memset(o, 0, sizeof *o);
    o->Protocol = l.Protocol;
    o->Frame = l.Frame;
    memcpy(&o->Cyclic, &l.Cyclic, sizeof o->Cyclic);
    o->Message = (LOG_Message){ l.Message.Resend, l.Message.RetryOut, l.Message.RecvErr, l.Message.SeqVerErr,
                                l.Message.SeqVerify };
    o->Ack = l.Ack;
    o->Token = (LOG_Token){ l.Token.Conflict, l.Token.Destroy, l.Token.Retry, l.Token.KeepTimeout, l.Token.WatchTimeout };
    o->Link = l.Link;
    o->Node = l.Node;
}
static void log_clear(void)
{
    memset(&g_log, 0, sizeof g_log);
    g_log_us = now_us();
}
static void ip_count(HFA_IP *l, uint32_t ip)
{
    for (int i = 0; i < 10; i++)
        if (l[i].Address == ip || !l[i].Address) { l[i].Address = ip; l[i].Counter++; return; }
}

/* ---- measurement (lock held) ---- */
static void tm_start(int sender)
{
    if (tm.on) { post(CB_TMSTAT, 2, sender, 0, 0); return; }
    uint32_t id = tm.id + 1;
    memset(&tm, 0, sizeof tm);
    tm.on = 1; tm.id = id; tm.start_us = now_us(); tm.minhold = -1;
    post(CB_TMSTAT, 1, sender, 0, 0);
}
static void tm_fill(HFA_LOG_TOKENTIME *o)
{
    memset(o, 0, sizeof *o);
    o->RecvCyclic = tm.rx;
    o->RefreshCycleTime = tm.tx > 1 ? (int32_t)((tm.last_tx - tm.first_tx) / (tm.tx - 1) / 1000) : 0;
    o->MaxHoldTime = tm.maxhold;
    o->MinHoldTime = tm.minhold < 0 ? 0 : tm.minhold;
    o->HoldTimeMeasureCount = tm.tx;
}
static void tm_stop(int sender)
{
    if (!tm.on) return;
    tm.on = 0;
    post(CB_TMSTAT, 0, sender, 0, 0);
}
static void dl_start(int sender)
{
    if (dl.on) { post(CB_DLSTAT, 2, sender, 0, 0); return; }
    dl.on = 1; dl.id++; dl.start_us = now_us();
    memset(dl.log, 0, sizeof dl.log);
    post(CB_DLSTAT, 1, sender, 0, 0);
}
static void dl_fill(HFA_LOG_IP_V3 *o)
{
    o->Time = dl.start_us ? (uint32_t)(((dl.on ? now_us() : dl.stop_us) - dl.start_us) / 1000000) : 0;
    memcpy(o->Log, dl.log, sizeof o->Log);
}
static void dl_stop(int sender)
{
    if (!dl.on) return;
    dl.on = 0; dl.stop_us = now_us();
    post(CB_DLSTAT, 0, sender, 0, 0);
}

/* ---- common areas and slave IO (lock held) ---- */
static int set_area(int64_t a1, int64_t s1, int64_t a2, int64_t s2)
{
    if (a1 < 0 || s1 < 0 || a1 + s1 > 1024 || a2 < 0 || s2 < 0 || a2 + s2 > 8192) return -1;
    me.a1addr = a1; me.a1size = s1; me.a2addr = a2; me.a2size = s2;
    return 0;
}
static int ovl(int a, int as, int b, int bs) { return as > 0 && bs > 0 && a < b + bs && b < a + as; }
static uint16_t *wp(int area, int addr) { return area == 1 ? c1 + addr : c2 + addr; }
/* a word range (IO table units) inside the own send area */
static int in_own(int area, int addr, int size)
{
    if (area == 1) return 2 * addr >= me.a1addr && 2 * (addr + size) <= me.a1addr + me.a1size;
    if (area == 2) return addr >= me.a2addr && addr + size <= me.a2addr + me.a2size;
    return 0;
}
static HFA_SLAVE_INFO *slave(int node)
{
    for (int i = 0; i < g_io.Number; i++)
        if (g_io.Infos[i].NodeNo == node && node >= 1 && node <= 254) return &g_io.Infos[i];
    return NULL;
}

typedef struct { int on, area, addr, size; } rng_t;
static void io_rngs(const HFA_SLAVE_INFO *s, rng_t r[4])
{   /* 0 input data, 1 output data, 2 input status, 3 output status */
    r[0] = (rng_t){ s->InDataSize > 0, s->InDataAddress.Area, s->InDataAddress.Address, s->InDataSize };
    r[1] = (rng_t){ s->OutDataSize > 0, s->OutDataAddress.Area, s->OutDataAddress.Address, s->OutDataSize };
    r[2] = (rng_t){ s->InStatusAddress.Area != 0, s->InStatusAddress.Area, s->InStatusAddress.Address, 19 };
    r[3] = (rng_t){ s->OutStatusAddress.Area != 0, s->OutStatusAddress.Area, s->OutStatusAddress.Address, 19 };
}
static int rov(rng_t a, rng_t b) { return a.on && b.on && a.area == b.area && ovl(a.addr, a.size, b.addr, b.size); }
/* IOErrorEnum per entry; returns 0 when all entries are Normal */
static int io_check(const HFA_SLAVES_INFO *io, uint8_t *err)
{
    int n = io->Number, bad = 0;
    rng_t r[249][4];
    if (n > 249) return -1;
    for (int i = 0; i < n; i++) {
        const HFA_SLAVE_INFO *s = &io->Infos[i];
        int e = 0;
        io_rngs(s, r[i]);
        if (s->NodeNo < 1 || s->NodeNo > 254) e = 1;
        else if (s->NodeNo == g_node) e = 2;
        for (int j = 0; j < i && !e; j++)
            if (io->Infos[j].NodeNo == s->NodeNo) e = 3;
        for (int k = 0; k < 4 && !e; k++) {
            if (!r[i][k].on) continue;
            int lim = r[i][k].area == 1 ? 512 : r[i][k].area == 2 ? 8192 : 0;
            if (!lim) e = 4;
            else if (r[i][k].addr >= lim) e = 5;
            else if (r[i][k].addr + r[i][k].size > lim) e = (k & 1) ? 8 : 11;
        }
        if (!e && (s->InputPoint > s->InDataSize * 16 || s->OutputPoint > s->OutDataSize * 16)) e = 12;
        err[i] = e;
    }
    for (int i = 0; i < n; i++) {
        int e6 = 0, e7 = 0, e9 = 0, e10 = 0;
        if (err[i]) continue;
        for (int j = 0; j < n; j++) {
            if (j != i) {
                e6 |= rov(r[i][1], r[j][1]); e7 |= rov(r[i][3], r[j][3]);
                e9 |= rov(r[i][0], r[j][0]); e10 |= rov(r[i][2], r[j][2]);
            }
            e7 |= rov(r[i][3], r[j][1]) | rov(r[i][1], r[j][3]);
            e10 |= rov(r[i][2], r[j][0]) | rov(r[i][0], r[j][2]);
        }
        err[i] = e6 ? 6 : e7 ? 7 : e9 ? 9 : e10 ? 10 : 0;
    }
    for (int i = 0; i < n; i++) bad |= err[i] != 0;
    return bad;
}
/* IO table vs. a link-in as node nd: entry with nd, or outputs outside the own send area */
static int io_bad_for(int nd)
{
    for (int i = 0; i < g_io.Number && nd != 0; i++) {
        rng_t r[4];
        io_rngs(&g_io.Infos[i], r);
        if (g_io.Infos[i].NodeNo == nd) return 1;
        if ((r[1].on && !in_own(r[1].area, r[1].addr, r[1].size)) || (r[3].on && !in_own(r[3].area, r[3].addr, 19)))
            return 1;
    }
    return 0;
}

/* ---- link state changes (lock held) ---- */
static void forget_peers(void)
{
    memset(peer, 0, sizeof peer);
    memset(pend, 0, sizeof pend);
    memset(npreq, 0, sizeof npreq);
}
static void close_sock(void)
{
    if (g_sock >= 0) close(g_sock);
    g_sock = -1;
}
static void linkout(int reason)
{
    if (g_state == 1 && g_sock >= 0) {
        uint8_t f[12];
        hdr(f, F_LEAVE, 255);
        send_all(f, 12);
        g_log.Frame.SendBroadcast++;
    }
    if (linked()) g_log.Link.LinkOut++;
    close_sock();
    g_state = 0;
    forget_peers();
    if (reason) post(CB_LINKOUT, own(), reason, 0, 0);
}
static void join_fail(int reason)
{
    close_sock();
    g_state = 0;
    forget_peers();
    post(CB_LINKIN, own(), reason, 0, 0);
}
static void drop_peer(int n)
{
    peer[n].present = 0;
    npreq[n].valid = 0;
    g_log.Link.AnotherLinkOut++;
    post(CB_LINKOUT, n, 1, 0, 0);
    if (slave(n)) post(CB_SLAVEOUT, n, 0, 0, 0);
}

/* ---- receiving (lock held) ---- */
static void rx_cyclic(const uint8_t *f, int len, int src)
{
    if (len < DATA_OFS) { g_log.Cyclic.CyclicBsizeErr++; return; }
    int a1 = r32(f + 44), s1 = r32(f + 48), a2 = r32(f + 52), s2 = r32(f + 56);
    if (a1 < 0 || s1 < 0 || a1 + s1 > 1024 || a2 < 0 || s2 < 0 || a2 + s2 > 8192 ||
        len < DATA_OFS + s1 + 2 * s2) { g_log.Cyclic.CyclicBsizeErr++; return; }
    int64_t t = now_us();
    g_log.Frame.RecvCyclic++;
    if (tm.on) {
        tm.rx++;
        if (tm.last_rx) {
            int d = (int)((t - tm.last_rx) / 1000);
            if (d > tm.maxhold) tm.maxhold = d;
            if (tm.minhold < 0 || d < tm.minhold) tm.minhold = d;
        }
        tm.last_rx = t;
    }
    if (src == g_node) {               /* somebody else uses the own node number */
        if (g_state == 3) g_joinfail = 1;
        else if (g_state == 1) { g_log.Link.LinkOutBySkip++; linkout(2); }
        return;
    }
    if (src < 1 || src > 254) return;
    nodeinfo *p = &peer[src];
    int isnew = !p->present, ch = 0;
    p->present = 1;
    memcpy(p->name, f + 12, 10); memcpy(p->vendor, f + 22, 10); memcpy(p->maker, f + 32, 10);
    p->a1addr = a1; p->a1size = s1; p->a2addr = a2; p->a2size = s2;
    p->token = r32(f + 60); p->minframe = r32(f + 64); p->run = r32(f + 68);
    p->last_us = t;
    if (f[7]) period_upd(p, t);
    /* slave input areas before the update */
    HFA_SLAVE_INFO *s = slave(src);
    static uint16_t old_in[8192], old_st[19];
    if (s && s->InDataSize) memcpy(old_in, wp(s->InDataAddress.Area, s->InDataAddress.Address), 2 * s->InDataSize);
    if (s && s->InStatusAddress.Area) memcpy(old_st, wp(s->InStatusAddress.Area, s->InStatusAddress.Address), 38);
    if (memcmp(B1 + a1, f + DATA_OFS, s1)) { memcpy(B1 + a1, f + DATA_OFS, s1); ch |= 1; }
    if (memcmp(c2 + a2, f + DATA_OFS + s1, 2 * s2)) { memcpy(c2 + a2, f + DATA_OFS + s1, 2 * s2); ch |= 2; }
    if (g_state == 3) return;          /* the join reports the peers when it completes */
    if (isnew) {
        post(CB_LINKIN, src, 0, 0, 0);
        if (s) post(CB_SLAVEIN, src, 3, 0, 0);
    }
    if (ch) post(CB_REFRESH, src, ch, 0, 0);
    if (s && s->InDataSize && memcmp(old_in, wp(s->InDataAddress.Area, s->InDataAddress.Address), 2 * s->InDataSize))
        post(CB_INDATA, src, 0, 0, 0);
    if (s && s->InStatusAddress.Area && memcmp(old_st, wp(s->InStatusAddress.Area, s->InStatusAddress.Address), 38))
        post(CB_INSTAT, src, 0, 0, 0);
}

static void reply_self(int dst, int tcode, int result, const void *d, int n)
{
    send_msg(F_REP, dst, &(msg_t){ .tcode = tcode + TC_REPLY, .result = result, .data = d, .n = n });
}

static void rx_request(int src, int multi, const msg_t *m)
{
    int who = multi ? 255 : src;
    ev *e;
    switch (m->tcode) {
    case TC_BREAD: post(CB_REQRB, who, m->addr, m->count, 0); break;
    case TC_WREAD: post(CB_REQRW, who, m->addr, m->count, 0); break;
    case TC_BWRITE: case TC_WWRITE: {
        int64_t b = m->tcode == TC_BWRITE ? m->count : 2LL * m->count;
        if (b < 0 || m->n < b) return;
        e = post(m->tcode == TC_BWRITE ? CB_REQWB : CB_REQWW, who, m->addr, m->count, 0);
        attach(e, m->data, b, NULL, 0);
        break;
    }
    case TC_NPREAD: reply_self(src, m->tcode, 0, NULL, 0); break;
    case TC_NPWRITE:
        npreq[src].valid = 1;
        npreq[src].a1addr = m->a1addr; npreq[src].a1size = m->a1size;
        npreq[src].a2addr = m->a2addr; npreq[src].a2size = m->a2size;
        npreq[src].mask = m->mask;
        memcpy(npreq[src].name, m->name, 10);
        e = post(CB_REQNPW, src, m->a1addr, m->a1size, m->a2addr);
        e->a[4] = m->a2size; e->a[5] = m->mask;
        attach(e, m->name, 10, NULL, 0);
        break;
    case TC_STOP: case TC_RUN: post(CB_REQCE, src, m->tcode == TC_RUN, 0, 0); break;
    case TC_PROFILE: { NODE nd; fill_node(&nd, &me, 1); reply_self(src, m->tcode, 0, &nd, sizeof nd); break; }
    case TC_LOGREAD: { LOG l; log_old(&l); reply_self(src, m->tcode, 0, &l, sizeof l); break; }
    case TC_LOGCLEAR: log_clear(); post(CB_LOGCLEAR, src, 0, 0, 0); reply_self(src, m->tcode, 0, NULL, 0); break;
    case TC_ECHO: reply_self(src, m->tcode, 0, m->data, m->n); break;
    case TC_VENDOR:
        e = post(CB_REQVEN, src, multi, 0, 0);
        memcpy(e->vn, m->name, 10); memcpy(e->sub, m->sub, 6);
        attach(e, m->data, m->n, NULL, 0);
        break;
    }
}

static void rx_reply(int src, const msg_t *m)
{
    int tc = m->tcode - TC_REPLY;
    ev *e = NULL;
    for (int i = 0; i < NPEND; i++)
        if (pend[i].used && pend[i].dst == src && pend[i].tcode == tc) { pend[i].used = 0; break; }
    switch (tc) {
    case TC_BREAD: case TC_WREAD:
        if (m->result == 0 && m->n < (tc == TC_BREAD ? m->count : 2LL * m->count)) return;
        e = post(tc == TC_BREAD ? CB_REPRB : CB_REPRW, src, m->result, m->addr, m->count);
        attach(e, m->data, m->result == 0 ? m->n : 0, m->err, m->nerr);
        break;
    case TC_BWRITE: case TC_WWRITE:
        e = post(tc == TC_BWRITE ? CB_REPWB : CB_REPWW, src, m->result, m->addr, m->count);
        attach(e, NULL, 0, m->err, m->nerr);
        break;
    case TC_NPREAD: case TC_NPWRITE: case TC_LOGCLEAR:
        e = post(tc == TC_NPREAD ? CB_REPNPR : tc == TC_NPWRITE ? CB_REPNPW : CB_REPCLR, src, m->result, 0, 0);
        attach(e, NULL, 0, m->err, m->nerr);
        break;
    case TC_STOP: case TC_RUN:
        e = post(CB_REPCE, src, tc == TC_RUN, m->result, 0);
        attach(e, NULL, 0, m->err, m->nerr);
        break;
    case TC_PROFILE: case TC_LOGREAD:
        e = post(tc == TC_PROFILE ? CB_REPPROF : CB_REPLOG, src, m->result, 0, 0);
        attach(e, m->data, m->n, NULL, 0);
        break;
    case TC_ECHO: e = post(CB_REPECHO, src, 0, 0, 0); attach(e, m->data, m->n, NULL, 0); break;
    case TC_VENDOR:
        e = post(CB_REPVEN, src, m->result, 0, 0);
        memcpy(e->vn, m->name, 10); memcpy(e->sub, m->sub, 6);
        attach(e, m->data, m->n, NULL, 0);
        break;
    }
}

static void rx_frame(const uint8_t *f, int len, uint32_t from)
{
    g_log.Protocol.RecvData++;
    if (len < 12 || memcmp(f, "FLKE", 4)) { g_log.Protocol.RecvNetErr++; return; }
    int type = f[4], src = f[5], dst = f[6];
    if (type == F_CYCLIC) { rx_cyclic(f, len, src); return; }
    if (src == g_node) return;
    if (type == F_LEAVE) {
        g_log.Frame.RecvBroadcast++;
        if (linked() && src >= 1 && src <= 254 && peer[src].present) drop_peer(src);
        else if (g_state == 3 && src >= 1 && src <= 254) peer[src].present = 0;
        return;
    }
    if (len < DATA_OFS || type < F_REQ || type > F_USER) return;
    msg_t m = { .tcode = r16(f + 12), .result = r32(f + 16), .addr = (uint32_t)r32(f + 20), .count = r32(f + 24),
                .a1addr = r32(f + 28), .a1size = r32(f + 32), .a2addr = r32(f + 36), .a2size = r32(f + 40),
                .mask = r32(f + 44), .name = f + 48, .sub = f + 58, .n = r32(f + 64), .nerr = r32(f + 68) };
    if (m.n < 0 || m.nerr < 0 || m.n > MAXDATA || m.nerr > MAXDATA || DATA_OFS + m.n + m.nerr > len) {
        g_log.Message.RecvErr++;
        return;
    }
    m.data = f + DATA_OFS; m.err = f + DATA_OFS + m.n;
    if (dst == 255) g_log.Frame.RecvBroadcast++; else g_log.Frame.RecvPeerToPeer++;
    ip_count(g_log.IP.Log, from);
    if (dl.on) ip_count(dl.log, from);
    if (g_state != 1 || src < 1 || src > 254) return;
    if (type == F_USER) {
        ev *e = post(CB_USER, src, m.tcode, 0, 0);
        attach(e, m.data, m.n, NULL, 0);
    } else if (type == F_REP) rx_reply(src, &m);
    else rx_request(src, dst == 255, &m);
}

/* ---- threads ---- */
/* The receive thread waits in epoll, not in poll() on the socket: epoll holds no reference to the
   socket, so close() frees the port at once and a new link-in can bind it again immediately. */
static void *rx_main(void *u)
{
    (void)u;
    while (g_run_threads) {
        struct epoll_event e;
        if (epoll_wait(g_ep, &e, 1, 50) <= 0) continue;
        LOCK;
        for (;;) {
            struct sockaddr_in a;
            socklen_t al = sizeof a;
            int n = g_sock < 0 ? -1 : recvfrom(g_sock, rxb, sizeof rxb, MSG_DONTWAIT, (struct sockaddr *)&a, &al);
            if (n < 0) break;
            rx_frame(rxb, n, a.sin_addr.s_addr);
        }
        UNLOCK;
    }
    return NULL;
}

static void tick(void)
{
    int64_t t = now_us();
    if (g_state == 3) {
        if (g_joinfail) join_fail(1);
        else if (g_to_linkin > 0 && g_to_linkin < JOIN_WAIT_MS && t - g_join_us >= g_to_linkin * 1000LL) {
            close_sock();
            g_state = 0;
            forget_peers();
            post(CB_LINKINTO, own(), 0, 0, 0);
        } else if (t - g_join_us >= JOIN_WAIT_MS * 1000) {
            int overlap = 0;
            for (int n = 1; n <= 254 && g_node != 0; n++)
                if (peer[n].present && (ovl(me.a1addr, me.a1size, peer[n].a1addr, peer[n].a1size) ||
                                        ovl(me.a2addr, me.a2size, peer[n].a2addr, peer[n].a2size))) overlap = 1;
            if (overlap) join_fail(2);
            else {
                g_state = g_node ? 1 : 2;
                g_link_us = t;
                g_log.Link.LinkIn++;
                post(CB_LINKIN, g_node, 0, 0, 0);
                for (int n = 1; n <= 254; n++)
                    if (peer[n].present) {
                        peer[n].last_us = t;
                        post(CB_LINKIN, n, 0, 0, 0);
                        if (slave(n)) post(CB_SLAVEIN, n, 3, 0, 0);
                    }
                send_cyclic(1);
                g_next_us = t + CYCLE_MS * 1000;
            }
        }
    }
    if (g_state == 1 && t >= g_next_us) {
        send_cyclic(1);
        g_next_us += CYCLE_MS * 1000;
        if (g_next_us < t) g_next_us = t + CYCLE_MS * 1000;
    }
    if (linked() && t - g_link_us >= TRIAL_US) linkout(3);
    for (int n = 1; n <= 254 && linked(); n++)
        if (peer[n].present && t - peer[n].last_us > SILENT_MS * 1000) drop_peer(n);
    for (int i = 0; i < NPEND; i++)
        if (pend[i].used && t >= pend[i].deadline) {
            pend[i].used = 0;
            post(CB_REPLYTO, pend[i].dst, pend[i].tcode, 0, 0);
        }
}

static void *timer_main(void *u)
{
    (void)u;
    while (g_run_threads) {
        usleep(TICK_MS * 1000);
        LOCK;
        tick();
        UNLOCK;
    }
    return NULL;
}

/* ---- attach / callbacks / state ---- */
API int32_t HFA_GetProductMode(void) { return 1; }

API int32_t HFA_AttachLink(void **id)
{
    if (!id) return -1;
    LOCK;
    if (!g_run_threads) {
        g_run_threads = 1;
        if (!g_log_us) g_log_us = now_us();
        if (g_ep < 0) g_ep = epoll_create1(0);
        pthread_create(&th_rx, NULL, rx_main, NULL);
        pthread_create(&th_timer, NULL, timer_main, NULL);
    }
    g_attached = 1;
    UNLOCK;
    *id = &g_attached;
    return 0;
}

static int cmd_stop(int tcp);

API int32_t HFA_DetachLink(void *id)
{
    (void)id;
    LOCK;
    if (g_state) linkout(0);
    int was = g_run_threads;
    g_run_threads = 0;
    g_attached = 0;
    pthread_cond_broadcast(&cv);
    UNLOCK;
    cmd_stop(0);
    cmd_stop(1);
    if (was) {
        pthread_join(th_rx, NULL);
        pthread_join(th_timer, NULL);
    }
    LOCK;
    while (q_head) { ev *e = q_head; q_head = e->next; free(e->buf); free(e); }
    q_tail = NULL;
    UNLOCK;
    return 0;
}

API int32_t HFA_SetCallbackV3(void *id, const void *table)
{
    (void)id;
    LOCK;
    if (table) memcpy(g_cb, table, sizeof g_cb); else memset(g_cb, 0, sizeof g_cb);
    UNLOCK;
    return 0;
}

API int32_t HFA_OcxGetMyNodeState(void)
{
    LOCK;
    int s = g_state;
    UNLOCK;
    return s;
}

/* ---- link in / out ---- */
API int32_t HFA_LinkIn(void *id, int32_t *node, int32_t *token, int32_t *minframe, char *localIP)
{
    char ip[32];
    struct in_addr a;
    int r = 0;
    (void)id;
    if (!node || !token || !minframe) return -1;
    int nd = *node, tk = *token, mf = *minframe;
    if (nd < 0 || nd > 254 || tk < 1 || tk > 255 || mf < 0 || mf > 50) return -1;
    if (parse_ip(localIP, ip, &a) < 0) return -1;
    /* bind first: an address that cannot be bound is -1; the port in use means the number is taken */
    int fd = socket(AF_INET, SOCK_DGRAM, 0), fail = 0;
    struct sockaddr_in sa = { .sin_family = AF_INET, .sin_port = htons(PORT_BASE + nd), .sin_addr = a };
    if (fd < 0 || bind(fd, (struct sockaddr *)&sa, sizeof sa) < 0) {
        if (errno != EADDRINUSE) { if (fd >= 0) close(fd); return -1; }
        close(fd);
        fd = -1;
        fail = 1;
    }
    LOCK;
    if (g_state == 1 || g_state == 2) r = 4;
    else if (g_state == 3) r = 7;
    else if (io_bad_for(nd)) r = 11;
    else {
        g_node = nd; me.token = tk; me.minframe = mf;
        g_ip = a.s_addr; g_sock = fd; g_joinfail = fail;
        if (fd >= 0) epoll_ctl(g_ep, EPOLL_CTL_ADD, fd, &(struct epoll_event){ .events = EPOLLIN, .data.fd = fd });
        forget_peers();
        me.per_us = 0; me.period_us = me.maxper_us = 0;
        g_join_us = now_us();
        g_state = 3;
    }
    UNLOCK;
    if (r && fd >= 0) close(fd);
    return r;
}

API int32_t HFA_LinkOut(void *id)
{
    (void)id;
    LOCK;
    int r = g_state ? 0 : 2;
    if (g_state) linkout(1);
    UNLOCK;
    return r;
}

/* ---- parameters ---- */
API int32_t HFA_SetNodeName(const uint8_t *name)
{
    if (!name) return -1;
    LOCK;
    memcpy(me.name, name, 10);
    UNLOCK;
    return 0;
}

API int32_t HFA_SetControlEquipment(int32_t run)
{
    LOCK;
    me.run = run != 0;
    send_cyclic(0);
    UNLOCK;
    return 0;
}

API int32_t HFA_SetTimeout(int32_t linkin, int32_t send, int32_t reply)
{
    if (linkin < -1 || send < -1 || reply < -1) return -1;
    LOCK;
    if (linkin != -1) g_to_linkin = linkin;
    if (send != -1) g_to_send = send;
    if (reply != -1) g_to_reply = reply;
    UNLOCK;
    return 0;
}

API int32_t HFA_SetCommon(int32_t a1, int32_t s1, int32_t a2, int32_t s2)
{
    int r;
    if (a1 < 0 || s1 < 0 || a1 + (int64_t)s1 > 1024 || a2 < 0 || s2 < 0 || a2 + (int64_t)s2 > 8192) return -1;
    if ((s1 > 0 && a1 + s1 > 16) || (s2 > 0 && a2 + s2 > 16)) return -10;   /* trial limits */
    LOCK;
    r = g_state ? 4 : set_area(a1, s1, a2, s2);
    UNLOCK;
    return r;
}

API int32_t HFA_OcxGetCommonInfo(int32_t node, int32_t *a1, int32_t *s1, int32_t *a2, int32_t *s2)
{
    int r = 0;
    LOCK;
    const nodeinfo *p = node == g_node && g_node >= 0 ? &me : on_link(node) ? &peer[node] : NULL;
    if (!p) r = 5;
    else {
        if (a1) *a1 = p->a1addr;
        if (s1) *s1 = p->a1size;
        if (a2) *a2 = p->a2addr;
        if (s2) *s2 = p->a2size;
    }
    UNLOCK;
    return r;
}

API int32_t HFA_GetNodeStatus(int32_t *node, NODE *o)
{
    int r = 0;
    if (!node || !o) return -1;
    LOCK;
    if (*node == g_node && g_node >= 0) fill_node(o, &me, 1);
    else if (on_link(*node)) fill_node(o, &peer[*node], 0);
    else { memset(o, 0, sizeof *o); r = 5; }
    UNLOCK;
    return r;
}

API int32_t HFA_GetNetworkStatus(NETWORK *nw, uint8_t *nodes)
{
    int r = 0;
    LOCK;
    if (nw) memset(nw, 0, sizeof *nw);
    if (nodes) memset(nodes, '0', 254);
    if (!linked()) r = 2;
    else {
        int mf = g_state == 1 ? me.minframe : 0, maxp = me.maxper_us, cyc = g_state == 1 ? me.period_us : 0;
        if (g_state == 1 && nodes) nodes[g_node - 1] = '1';
        for (int n = 1; n <= 254; n++) {
            if (!peer[n].present) continue;
            if (nodes) nodes[n - 1] = '1';
            if (peer[n].minframe > mf) mf = peer[n].minframe;
            if (peer[n].maxper_us > maxp) maxp = peer[n].maxper_us;
            if (g_state == 2 && peer[n].period_us > cyc) cyc = peer[n].period_us;
        }
        if (nw) {
            nw->TokenOwner = g_node;
            nw->MinFrameInterval = mf;
            nw->MaxRefreshCycle = maxp / 1000;
            nw->RefreshCycle = cyc / 1000;
            nw->RefreshCycleHigh = (cyc >> 16) & 0xffff;
            nw->RefreshCycleLow = cyc & 0xffff;
        }
    }
    UNLOCK;
    return r;
}

/* ---- common memory ---- */
static int write_common(int area, int start, int cnt, const void *data, int abs)
{
    int r = 0;
    if (cnt <= 0 || start < 0 || !data) return -1;
    LOCK;
    int base = area == 1 ? me.a1addr : me.a2addr, size = area == 1 ? me.a1size : me.a2size;
    int64_t s = abs ? start : (int64_t)base + start;
    if (g_state != 1) r = 2;
    else if (s < base || s + cnt > (int64_t)base + size) r = -1;
    else {
        if (area == 1) memcpy(B1 + s, data, cnt); else memcpy(c2 + s, data, 2 * cnt);
        post(CB_REFRESH, g_node, area, 1, 0);
        send_cyclic(0);
    }
    UNLOCK;
    return r;
}
API int32_t HFA_WriteCommon1(int32_t start, int32_t bytes, const uint8_t *data, int32_t flg)
{
    return write_common(1, start, bytes, data, flg);
}
API int32_t HFA_WriteCommon2(int32_t start, int32_t words, const uint16_t *data, int32_t flg)
{
    return write_common(2, start, words, data, flg);
}

static int read_common(int area, int start, int cnt, uint8_t *data, int abs, int node)
{
    int r = 0, lim = area == 1 ? 1024 : 8192;
    if (cnt <= 0 || start < 0 || !data) return -1;
    LOCK;
    int64_t s = start, end = lim;
    if (!abs) {
        const nodeinfo *p = node == g_node && g_node >= 0 ? &me : on_link(node) ? &peer[node] : NULL;
        if (!p) r = -1;
        else {
            s += area == 1 ? p->a1addr : p->a2addr;
            end = area == 1 ? p->a1addr + p->a1size : p->a2addr + p->a2size;
        }
    }
    if (g_state == 0 || g_state == 3) r = 4;
    else if (r == 0 && s + cnt > end) r = -1;
    else if (r == 0) {
        if (area == 1) memcpy(data, B1 + s, cnt); else memcpy(data, c2 + s, 2 * cnt);
    }
    UNLOCK;
    return r;
}
API int32_t HFA_ReadCommon1(int32_t start, int32_t bytes, uint8_t *data, int32_t flg, int32_t node)
{
    return read_common(1, start, bytes, data, flg, node);
}
API int32_t HFA_ReadCommon2(int32_t start, int32_t words, uint8_t *data, int32_t flg, int32_t node)
{
    return read_common(2, start, words, data, flg, node);
}

/* ---- log ---- */
API int32_t HFA_GetMyNodeLog(LOG *l)
{
    if (!l) return -1;
    LOCK;
    log_old(l);
    UNLOCK;
    return 0;
}
API int32_t HFA_GetMyNodeLogV3(HFA_LOG_V3 *l)
{
    if (!l) return -1;
    LOCK;
    log_v3(l);
    UNLOCK;
    return 0;
}
API int32_t HFA_ClearMyNodeLog(void)
{
    LOCK;
    log_clear();
    post(CB_LOGCLEAR, own(), 1, 0, 0);
    UNLOCK;
    return 0;
}

/* ---- messages ---- */
static int req(int type, int node, const msg_t *m)
{
    int r = 0;
    LOCK;
    if (g_state != 1) r = 2;
    else if (node != 255 && !on_link(node)) r = 5;
    else {
        send_msg(type, node, m);
        post(CB_SENDDONE, node, m->tcode, 0, 0);
        for (int i = 0; i < NPEND && type == F_REQ && node != 255 && g_to_reply > 0; i++)
            if (!pend[i].used) {
                pend[i].used = 1; pend[i].dst = node; pend[i].tcode = m->tcode;
                pend[i].deadline = now_us() + g_to_reply * 1000LL;
                break;
            }
    }
    UNLOCK;
    return r;
}
static int bad_len(int64_t n, const void *p) { return n < 0 || n > MAXDATA || (n > 0 && !p); }

API int32_t HFA_ReqReadByteBlock(int32_t node, uint32_t addr, uint32_t bytes)
{
    if (bytes < 1 || bytes > MAXDATA) return -1;
    return req(F_REQ, node, &(msg_t){ .tcode = TC_BREAD, .addr = addr, .count = bytes });
}
API int32_t HFA_ReqWriteByteBlock(int32_t node, uint32_t addr, uint32_t bytes, const uint8_t *data)
{
    if (bytes < 1 || bad_len(bytes, data)) return -1;
    return req(F_REQ, node, &(msg_t){ .tcode = TC_BWRITE, .addr = addr, .count = bytes, .data = data, .n = bytes });
}
API int32_t HFA_ReqReadWordBlock(int32_t node, uint32_t addr, uint32_t words)
{
    if (words < 1 || words > MAXDATA / 2) return -1;
    return req(F_REQ, node, &(msg_t){ .tcode = TC_WREAD, .addr = addr, .count = words });
}
API int32_t HFA_ReqWriteWordBlock(int32_t node, uint32_t addr, uint32_t words, const uint16_t *data)
{
    if (words < 1 || bad_len(2LL * words, data)) return -1;
    return req(F_REQ, node, &(msg_t){ .tcode = TC_WWRITE, .addr = addr, .count = words,
                                      .data = (const uint8_t *)data, .n = 2 * words });
}
API int32_t HFA_ReqReadNetParam(int32_t node)
{
    return req(F_REQ, node, &(msg_t){ .tcode = TC_NPREAD });
}
API int32_t HFA_ReqWriteNetParam(int32_t node, int32_t a1, int32_t s1, int32_t a2, int32_t s2, const uint8_t *name,
                                 int32_t mask)
{
    if (mask < 1 || mask > 3 || ((mask & 1) && !name)) return -1;
    /* caller's mask: 1 node name, 2 common area; on the wire: bit0 common area, bit1 node name */
    int m = ((mask & 2) ? 1 : 0) | ((mask & 1) ? 2 : 0);
    return req(F_REQ, node, &(msg_t){ .tcode = TC_NPWRITE, .a1addr = a1, .a1size = s1, .a2addr = a2, .a2size = s2,
                                      .mask = m, .name = (mask & 1) ? name : NULL });
}
API int32_t HFA_ReqControlEquipment(int32_t node, int32_t cmd)
{
    return req(F_REQ, node, &(msg_t){ .tcode = cmd ? TC_RUN : TC_STOP, .count = cmd != 0 });
}
API int32_t HFA_ReqReadProfile(int32_t node) { return req(F_REQ, node, &(msg_t){ .tcode = TC_PROFILE }); }
API int32_t HFA_ReqReadLog(int32_t node) { return req(F_REQ, node, &(msg_t){ .tcode = TC_LOGREAD }); }
API int32_t HFA_ReqClearLog(int32_t node) { return req(F_REQ, node, &(msg_t){ .tcode = TC_LOGCLEAR }); }
API int32_t HFA_ReqEchoMessage(int32_t node, int32_t bytes, const uint8_t *data)
{
    if (bad_len(bytes, data)) return -1;
    return req(F_REQ, node, &(msg_t){ .tcode = TC_ECHO, .data = data, .n = bytes });
}
API int32_t HFA_SendTransparency(int32_t node, int32_t tcode, int32_t bytes, const uint8_t *data)
{
    if (tcode < 0 || tcode > 59999 || bad_len(bytes, data)) return -1;
    return req(F_USER, node, &(msg_t){ .tcode = tcode, .data = data, .n = bytes });
}
API int32_t HFA_ReqVendorMessage(int32_t node, const uint8_t *vendor, const uint8_t *sub, int32_t bytes,
                                 const uint8_t *data)
{
    if (!vendor || !sub || bad_len(bytes, data)) return -1;
    return req(F_REQ, node, &(msg_t){ .tcode = TC_VENDOR, .name = vendor, .sub = sub, .data = data, .n = bytes });
}

/* replies: lock held by the caller; 2 own node linked out, 3 destination not on the link */
static int rep_chk(int node) { return g_state != 1 ? 2 : !on_link(node) ? 3 : 0; }
static void rep_send(int node, const msg_t *m)
{
    send_msg(F_REP, node, m);
    post(CB_SENDDONE, node, m->tcode, 0, 0);
}
static int rep(int node, const msg_t *m)
{
    LOCK;
    int r = rep_chk(node);
    if (!r) rep_send(node, m);
    UNLOCK;
    return r;
}
static int bad_rep(int result, int64_t n, const void *d, int ne, const void *e)
{
    return (result == 0 && bad_len(n, d)) || bad_len(ne, e);
}

API int32_t HFA_RepReadByteBlock(int32_t node, int32_t result, uint32_t addr, int32_t bytes, const uint8_t *data,
                                 int32_t errBytes, const uint8_t *err)
{
    if (bytes < 0 || bad_rep(result, bytes, data, errBytes, err)) return -1;
    return rep(node, &(msg_t){ .tcode = TC_BREAD + TC_REPLY, .result = result, .addr = addr, .count = bytes,
                               .data = data, .n = result == 0 ? bytes : 0, .err = err, .nerr = errBytes });
}
API int32_t HFA_RepWriteByteBlock(int32_t node, int32_t result, uint32_t addr, int32_t bytes, int32_t errBytes,
                                  const uint8_t *err)
{
    if (bad_len(errBytes, err)) return -1;
    return rep(node, &(msg_t){ .tcode = TC_BWRITE + TC_REPLY, .result = result, .addr = addr, .count = bytes,
                               .err = err, .nerr = errBytes });
}
API int32_t HFA_RepReadWordBlock(int32_t node, int32_t result, uint32_t addr, int32_t words, const uint8_t *data,
                                 int32_t errBytes, const uint8_t *err)
{
    if (words < 0 || bad_rep(result, 2LL * words, data, errBytes, err)) return -1;
    return rep(node, &(msg_t){ .tcode = TC_WREAD + TC_REPLY, .result = result, .addr = addr, .count = words,
                               .data = data, .n = result == 0 ? 2 * words : 0, .err = err, .nerr = errBytes });
}
API int32_t HFA_RepWriteWordBlock(int32_t node, int32_t result, uint32_t addr, int32_t words, int32_t errBytes,
                                  const uint8_t *err)
{
    if (bad_len(errBytes, err)) return -1;
    return rep(node, &(msg_t){ .tcode = TC_WWRITE + TC_REPLY, .result = result, .addr = addr, .count = words,
                               .err = err, .nerr = errBytes });
}
API int32_t HFA_RepWriteNetParam(int32_t node, int32_t result, int32_t errBytes, const uint8_t *err)
{
    if (bad_len(errBytes, err)) return -1;
    LOCK;
    int r = rep_chk(node);
    if (!r) {
        if (result == 0 && npreq[node].valid) {    /* apply the requested values to the own node */
            if (npreq[node].mask & 1)
                set_area(npreq[node].a1addr, npreq[node].a1size, npreq[node].a2addr, npreq[node].a2size);
            if (npreq[node].mask & 2) memcpy(me.name, npreq[node].name, 10);
            send_cyclic(0);
        }
        npreq[node].valid = 0;
        rep_send(node, &(msg_t){ .tcode = TC_NPWRITE + TC_REPLY, .result = result, .err = err, .nerr = errBytes });
    }
    UNLOCK;
    return r;
}
API int32_t HFA_RepControlEquipment(int32_t node, int32_t cmd, int32_t result, int32_t errBytes, const uint8_t *err)
{
    if (bad_len(errBytes, err)) return -1;
    LOCK;
    int r = rep_chk(node);
    if (!r) {
        if (result == 0) { me.run = cmd != 0; send_cyclic(0); }
        rep_send(node, &(msg_t){ .tcode = (cmd ? TC_RUN : TC_STOP) + TC_REPLY, .result = result, .count = cmd != 0,
                                 .err = err, .nerr = errBytes });
    }
    UNLOCK;
    return r;
}
API int32_t HFA_RepVendorMessage(int32_t node, int32_t result, const uint8_t *vendor, const uint8_t *sub,
                                 int32_t bytes, const uint8_t *data)
{
    if (!vendor || !sub || bad_len(bytes, data)) return -1;
    return rep(node, &(msg_t){ .tcode = TC_VENDOR + TC_REPLY, .result = result, .name = vendor, .sub = sub,
                               .data = data, .n = bytes });
}

/* ---- measurement ---- */
API int32_t HFA_StartTokenTimeMeasure(uint32_t *id)
{
    LOCK;
    tm_start(1);
    if (id) *id = tm.id;
    UNLOCK;
    return 0;
}
API int32_t HFA_StopTokenTimeMeasure(HFA_LOG_TOKENTIME *o, uint32_t *id, int32_t *result)
{
    LOCK;
    if (o) tm_fill(o);
    tm_stop(1);
    if (id) *id = tm.id;
    if (result) *result = 0;
    UNLOCK;
    return 0;
}
API int32_t HFA_GetTokenTimeMeasureStatus(uint32_t *id, int32_t *status)
{
    LOCK;
    if (id) *id = tm.id;
    if (status) *status = tm.on;
    UNLOCK;
    return 0;
}
API int32_t HFA_OcxGetTokenTimeMeasureData(HFA_LOG_TOKENTIME *o)
{
    if (!o) return -1;
    LOCK;
    tm_fill(o);
    UNLOCK;
    return 0;
}
API int32_t HFA_StartDataLogMeasure(uint32_t *id)
{
    LOCK;
    dl_start(1);
    if (id) *id = dl.id;
    UNLOCK;
    return 0;
}
API int32_t HFA_StopDataLogMeasure(HFA_LOG_IP_V3 *o, uint32_t *id, int32_t *result)
{
    LOCK;
    if (o) dl_fill(o);
    dl_stop(1);
    if (id) *id = dl.id;
    if (result) *result = 0;
    UNLOCK;
    return 0;
}
API int32_t HFA_GetDataLogMeasureStatus(uint32_t *id, int32_t *status)
{
    LOCK;
    if (id) *id = dl.id;
    if (status) *status = dl.on;
    UNLOCK;
    return 0;
}
API int32_t HFA_OcxGetDataLogMeasureData(HFA_LOG_IP_V3 *o)
{
    if (!o) return -1;
    LOCK;
    dl_fill(o);
    UNLOCK;
    return 0;
}

/* ---- command servers (setting tool) ---- */
static const int st_cb[12] = { 0, CB_ST_RB, CB_ST_WB, CB_ST_RW, CB_ST_WW, CB_ST_NP, CB_ST_CE, CB_ST_IO,
                               CB_ST_CFG, CB_ST_RESET, 0, 0 };

/* one command frame -> answer in out (>= 28 + 1024 bytes); returns the answer length, 0 = no answer */
static int cmd_handle(const uint8_t *in, int n, uint32_t tool, uint8_t *out)
{
    if (n < 12 || memcmp(in, "FLST", 4)) return 0;
    const uint8_t *p = in + 12;
    int pl = n - 12, cmd = in[4], dlen = 0;
    int32_t res = 2, join = 0;
    HFA_REPLY_DATA rep;
    fp_t f = NULL;
    memset(&rep, 0, sizeof rep);
    rep.Result = 2;
    LOCK;
    if (cmd >= 1 && cmd <= 9) f = g_cb[st_cb[cmd]];
    UNLOCK;
    switch (cmd) {
    case 1: case 3: case 2: case 4:
        if (pl >= 8 && f) {
            uint32_t a = (uint32_t)r32(p);
            int32_t c = r32(p + 4);
            int64_t b = cmd <= 2 ? c : 2LL * c;
            if (c < 0 || b > 1024) break;
            if (cmd == 1 || cmd == 3) {
                ((f_stread)f)(tool, a, c, &rep);
                if ((res = rep.Result) == 0) dlen = b;
            } else if (pl >= 8 + b) {
                uint8_t buf[1024];
                memcpy(buf, p + 8, b);
                ((f_stwrite)f)(tool, a, c, buf, &rep);
                res = rep.Result;
            }
        }
        break;
    case 5:
        if (pl >= 30 && f) {
            HFA_COMMON_MEMORY cm = { r32(p), r32(p + 4), r32(p + 8), r32(p + 12) };
            uint8_t name[10];
            int32_t mask = r32(p + 26);
            memcpy(name, p + 16, 10);
            ((f_stnp)f)(tool, &cm, name, mask, &rep, &join);
            if ((res = rep.Result) == 0) {
                LOCK;
                if (mask & 1) set_area(2LL * r32(p), 2LL * r32(p + 4), r32(p + 8), r32(p + 12));
                if (mask & 2) memcpy(me.name, p + 16, 10);
                send_cyclic(0);
                UNLOCK;
            }
        }
        break;
    case 6:
        if (pl >= 4 && f) {
            int32_t c = r32(p);
            ((f_strun)f)(tool, c, &rep);
            if ((res = rep.Result) == 0) { LOCK; me.run = c != 0; send_cyclic(0); UNLOCK; }
        }
        break;
    case 7:
        if (pl >= (int)sizeof(HFA_SLAVES_INFO) && f) {
            HFA_SLAVES_INFO io;
            uint8_t e[255];
            memcpy(&io, p, sizeof io);
            ((f_stio)f)(tool, &io, &res);
            if (res == 0) {
                memcpy(&io, p, sizeof io);
                LOCK;
                if (io_check(&io, e)) res = 11; else g_io = io;
                UNLOCK;
            }
        }
        break;
    case 8:
        if (pl >= 64 && f) {
            HFA_CONFIG_PARAM cfg, c0;
            int32_t mask = r32(p + 60);
            memcpy(&cfg, p, 60);
            c0 = cfg;
            ((f_stcfg)f)(tool, &cfg, mask, &res, &join);
            if (res == 0) {
                LOCK;
                if (mask & 1) set_area(c0.Common1Addr, c0.Common1Bytes, c0.Common2Addr, c0.Common2Words);
                if (mask & 2) memcpy(me.name, c0.NodeName, 10);
                if ((mask & 4) && c0.TokenWatchTime >= 1 && c0.TokenWatchTime <= 255) me.token = c0.TokenWatchTime;
                if ((mask & 8) && c0.MinFrameInterval >= 0 && c0.MinFrameInterval <= 50) me.minframe = c0.MinFrameInterval;
                send_cyclic(0);
                UNLOCK;
            }
        }
        break;
    case 9:
        if (f) ((f_streset)f)(tool, &res, &join);
        break;
    case 10: case 11:
        if (pl >= 4) {
            int on = r32(p) != 0;
            LOCK;
            if (cmd == 10) { if (on) tm_start(0); else tm_stop(0); }
            else { if (on) dl_start(0); else dl_stop(0); }
            UNLOCK;
            res = 0;
        }
        break;
    }
    if (res != 0) dlen = rep.ErrBytes < 0 ? 0 : rep.ErrBytes > 1024 ? 1024 : rep.ErrBytes;
    memcpy(out, "FLST", 4);
    out[4] = cmd | 0x80; out[5] = out[6] = out[7] = 0;
    memcpy(out + 8, in + 8, 4);
    w32(out + 12, res); w32(out + 16, join); w32(out + 20, rep.ErrBytes); w32(out + 24, dlen);
    memcpy(out + 28, rep.Data, dlen);
    return 28 + dlen;
}

/* A frame's handler runs on a thread of its own that ends with the frame, so that the server
   thread never calls into managed code and never keeps a Mono program from ending. */
typedef struct { const uint8_t *in; int n; uint32_t tool; uint8_t *out; int m; } job_t;
static void *job_main(void *u)
{
    job_t *j = u;
    j->m = cmd_handle(j->in, j->n, j->tool, j->out);
    return NULL;
}
static int cmd_job(srv_t *s, const uint8_t *in, int n, uint32_t tool, uint8_t *out)
{
    job_t j = { in, n, tool, out, 0 };
    if (pthread_create(&s->job, NULL, job_main, &j)) return 0;
    pthread_join(s->job, NULL);
    return j.m;
}

static void *udp_main(void *u)
{
    srv_t *s = u;
    static uint8_t in[8192], out[1100];
    while (s->run) {
        struct pollfd pf = { s->fd, POLLIN, 0 };
        if (poll(&pf, 1, 100) <= 0) continue;
        struct sockaddr_in a;
        socklen_t al = sizeof a;
        int n = recvfrom(s->fd, in, sizeof in, 0, (struct sockaddr *)&a, &al);
        int m = n > 0 ? cmd_job(s, in, n, a.sin_addr.s_addr, out) : 0;
        if (m > 0) sendto(s->fd, out, m, 0, (struct sockaddr *)&a, al);
    }
    return NULL;
}

static int rd_full(srv_t *s, int c, uint8_t *b, int n)
{
    for (int got = 0; got < n;) {
        struct pollfd pf = { c, POLLIN, 0 };
        if (!s->run) return -1;
        int k = poll(&pf, 1, 100);
        if (k < 0 && errno == EINTR) continue;
        if (k < 0) return -1;
        if (k == 0) continue;
        if ((k = recv(c, b + got, n - got, 0)) < 0 && errno == EINTR) continue;
        if (k <= 0) return -1;
        got += k;
    }
    return 0;
}

static void *tcp_main(void *u)
{
    srv_t *s = u;
    static uint8_t in[8192], out[1100];
    uint8_t hb[4];
    while (s->run) {
        struct pollfd pf = { s->fd, POLLIN, 0 };
        if (poll(&pf, 1, 100) <= 0) continue;
        struct sockaddr_in a;
        socklen_t al = sizeof a;
        int c = accept(s->fd, (struct sockaddr *)&a, &al);
        if (c < 0) continue;
        while (rd_full(s, c, hb, 4) == 0) {       /* one connection at a time */
            uint32_t len = (uint32_t)r32(hb);
            if (len > sizeof in || rd_full(s, c, in, len)) break;
            int m = cmd_job(s, in, len, a.sin_addr.s_addr, out + 4);
            if (m > 0) {
                w32(out, m);
                if (send(c, out, m + 4, MSG_NOSIGNAL) < 0) break;
            }
        }
        close(c);
    }
    return NULL;
}

static int cmd_start(const char *ipt, int tcp)
{
    srv_t *s = &srv[tcp];
    char ip[32];
    struct in_addr a;
    int one = 1;
    if (parse_ip(ipt, ip, &a) < 0) return -1;
    if (s->run) return 0;
    int fd = socket(AF_INET, tcp ? SOCK_STREAM : SOCK_DGRAM, 0);
    struct sockaddr_in sa = { .sin_family = AF_INET, .sin_port = htons(CMD_PORT), .sin_addr = a };
    if (fd < 0) return -1;
    if (tcp) setsockopt(fd, SOL_SOCKET, SO_REUSEADDR, &one, sizeof one);
    if (bind(fd, (struct sockaddr *)&sa, sizeof sa) < 0 || (tcp && listen(fd, 4) < 0)) { close(fd); return -1; }
    s->fd = fd;
    strcpy(s->ip, ip);
    s->run = 1;
    pthread_create(&s->th, NULL, tcp ? tcp_main : udp_main, s);
    return 0;
}

static int cmd_stop(int tcp)
{
    srv_t *s = &srv[tcp];
    if (!s->run) return 0;
    s->run = 0;
    if (pthread_equal(pthread_self(), s->job)) pthread_detach(s->th); else pthread_join(s->th, NULL);
    close(s->fd);
    s->fd = -1;
    s->ip[0] = 0;
    return 0;
}

static int cmd_status(int tcp, int32_t *status, char *ip)
{
    if (status) *status = srv[tcp].run;
    if (ip) strcpy(ip, srv[tcp].run ? srv[tcp].ip : "");
    return 0;
}

API int32_t HFA_StartCmdServerUdp(const char *ip) { return cmd_start(ip, 0); }
API int32_t HFA_StartCmdServerTcp(const char *ip) { return cmd_start(ip, 1); }
API int32_t HFA_StopCmdServerUdp(void) { return cmd_stop(0); }
API int32_t HFA_StopCmdServerTcp(void) { return cmd_stop(1); }
API int32_t HFA_GetCmdServerUdpStatus(int32_t *status, char *ip) { return cmd_status(0, status, ip); }
API int32_t HFA_GetCmdServerTcpStatus(int32_t *status, char *ip) { return cmd_status(1, status, ip); }
API int32_t HFA_OcxIsCmdServerUdp(void) { return srv[0].run; }
API int32_t HFA_OcxIsCmdServerTcp(void) { return srv[1].run; }

/* ---- slave IO ---- */
API int32_t HFA_OcxSetIO(const HFA_SLAVES_INFO *info, uint8_t *err)
{
    uint8_t e[255] = { 0 };
    if (!info || info->Number > 249) return -1;
    LOCK;
    int r = io_check(info, e);
    if (r == 0) g_io = *info;
    UNLOCK;
    if (err) memcpy(err, e, info->Number);
    return r ? 11 : 0;
}

API int32_t HFA_GetIO(HFA_SLAVES_INFO *info)
{
    if (!info) return -1;
    LOCK;
    *info = g_io;
    UNLOCK;
    return 0;
}

API int32_t HFA_GetSlaveNodeLinkStatus(uint8_t *nodes)
{
    if (!nodes) return -1;
    LOCK;
    memset(nodes, 2, 254);
    for (int i = 0; i < g_io.Number; i++) {
        int n = g_io.Infos[i].NodeNo;
        if (n >= 1 && n <= 254) nodes[n - 1] = on_link(n);
    }
    UNLOCK;
    return 0;
}

/* data of a slave: out 0 input data area, 1 output data area; bits: bit numbers instead of word
   offsets; wr: write (output only); addrs: random addresses, or NULL for start..start+size-1 */
static int io_data(int node, int out, int bits, int wr, uint32_t start, const uint32_t *addrs, uint32_t size,
                   void *data)
{
    int r = -1;
    if (!data || size == 0) return -1;
    LOCK;
    HFA_SLAVE_INFO *s = slave(node);
    if (s) {
        const HFA_ADDRESS *a = out ? &s->OutDataAddress : &s->InDataAddress;
        uint32_t words = out ? s->OutDataSize : s->InDataSize, lim = bits ? words * 16 : words;
        uint16_t *base = wp(a->Area, a->Address);
        r = words && (!wr || in_own(a->Area, a->Address, words)) ? 0 : -1;
        for (uint32_t i = 0; i < size && r == 0; i++)
            if ((addrs ? addrs[i] : (uint64_t)start + i) >= lim) r = -1;
        for (uint32_t i = 0; i < size && r == 0; i++) {
            uint32_t k = addrs ? addrs[i] : start + i;
            if (bits) {
                uint16_t *w = base + k / 16, m = 1 << (k % 16);
                if (!wr) ((uint8_t *)data)[i] = (*w & m) != 0;
                else if (((uint8_t *)data)[i]) *w |= m;
                else *w &= ~m;
            } else if (wr) base[k] = ((uint16_t *)data)[i];
            else ((uint16_t *)data)[i] = base[k];
        }
        if (r == 0 && wr) send_cyclic(0);
    }
    UNLOCK;
    return r;
}

API int32_t HFA_ReadInputBitData(int32_t node, uint32_t start, uint32_t size, uint8_t *data)
{ return io_data(node, 0, 1, 0, start, NULL, size, data); }
API int32_t HFA_ReadInputWordData(int32_t node, uint32_t start, uint32_t size, uint16_t *data)
{ return io_data(node, 0, 0, 0, start, NULL, size, data); }
API int32_t HFA_ReadInputRandomBitData(int32_t node, const uint32_t *addr, uint32_t size, uint8_t *data)
{ return addr ? io_data(node, 0, 1, 0, 0, addr, size, data) : -1; }
API int32_t HFA_ReadInputRandomWordData(int32_t node, const uint32_t *addr, uint32_t size, uint16_t *data)
{ return addr ? io_data(node, 0, 0, 0, 0, addr, size, data) : -1; }
API int32_t HFA_ReadOutputBitData(int32_t node, uint32_t start, uint32_t size, uint8_t *data)
{ return io_data(node, 1, 1, 0, start, NULL, size, data); }
API int32_t HFA_ReadOutputWordData(int32_t node, uint32_t start, uint32_t size, uint16_t *data)
{ return io_data(node, 1, 0, 0, start, NULL, size, data); }
API int32_t HFA_ReadOutputRandomBitData(int32_t node, const uint32_t *addr, uint32_t size, uint8_t *data)
{ return addr ? io_data(node, 1, 1, 0, 0, addr, size, data) : -1; }
API int32_t HFA_ReadOutputRandomWordData(int32_t node, const uint32_t *addr, uint32_t size, uint16_t *data)
{ return addr ? io_data(node, 1, 0, 0, 0, addr, size, data) : -1; }
API int32_t HFA_WriteOutputBitData(int32_t node, uint32_t start, uint32_t size, const uint8_t *data)
{ return io_data(node, 1, 1, 1, start, NULL, size, (void *)data); }
API int32_t HFA_WriteOutputWordData(int32_t node, uint32_t start, uint32_t size, const uint16_t *data)
{ return io_data(node, 1, 0, 1, start, NULL, size, (void *)data); }
API int32_t HFA_WriteOutputRandomBitData(int32_t node, const uint32_t *addr, uint32_t size, const uint8_t *data)
{ return addr ? io_data(node, 1, 1, 1, 0, addr, size, (void *)data) : -1; }
API int32_t HFA_WriteOutputRandomWordData(int32_t node, const uint32_t *addr, uint32_t size, const uint16_t *data)
{ return addr ? io_data(node, 1, 0, 1, 0, addr, size, (void *)data) : -1; }

/* 19-word status area <-> struct */
static void st_get(const uint16_t *w, uint16_t *w0, HFA_SLAVE_STATUS *s)
{
    memset(s, 0, sizeof *s);
    *w0 = w[0];
    s->InputPoint = w[1] | (uint32_t)w[2] << 16;
    s->OutputPoint = w[3] | (uint32_t)w[4] << 16;
    s->MasterNodeNo = w[5];
    s->MasterOffOutput = w[6] & 1; s->RemoteOffOutput = (w[6] >> 1) & 1; s->RemoteOffInput = (w[6] >> 2) & 1;
    memcpy(s->FreeData, w + 7, 12);
    memcpy(s->GeneralPurpose, w + 13, 12);
}

API int32_t HFA_GetInputStatus(int32_t node, HFA_SLAVE_INPUT_STATUS *st)
{
    int r = -1;
    if (!st) return -1;
    LOCK;
    HFA_SLAVE_INFO *s = slave(node);
    if (s && s->InStatusAddress.Area) {
        st_get(wp(s->InStatusAddress.Area, s->InStatusAddress.Address), &st->StatusNo, &st->InputStatus);
        r = 0;
    }
    UNLOCK;
    return r;
}

API int32_t HFA_GetOutputStatus(int32_t node, HFA_SLAVE_OUTPUT_STATUS *st)
{
    int r = -1;
    if (!st) return -1;
    LOCK;
    HFA_SLAVE_INFO *s = slave(node);
    if (s && s->OutStatusAddress.Area) {
        st_get(wp(s->OutStatusAddress.Area, s->OutStatusAddress.Address), &st->RemoteControl, &st->OutputStatus);
        r = 0;
    }
    UNLOCK;
    return r;
}

API int32_t HFA_SetOutputStatus(int32_t node, const HFA_SLAVE_OUTPUT_STATUS *st, int32_t mask)
{
    int r = -1;
    if (!st) return -1;
    LOCK;
    HFA_SLAVE_INFO *s = slave(node);
    if (s && s->OutStatusAddress.Area && in_own(s->OutStatusAddress.Area, s->OutStatusAddress.Address, 19)) {
        uint16_t *w = wp(s->OutStatusAddress.Area, s->OutStatusAddress.Address);
        const HFA_SLAVE_STATUS *o = &st->OutputStatus;
        w[0] = st->RemoteControl;
        w[6] = (o->MasterOffOutput ? 1 : 0) | (o->RemoteOffOutput ? 2 : 0) | (o->RemoteOffInput ? 4 : 0);
        if (mask) {
            w[1] = o->InputPoint; w[2] = o->InputPoint >> 16;
            w[3] = o->OutputPoint; w[4] = o->OutputPoint >> 16;
            w[5] = o->MasterNodeNo;
            memcpy(w + 7, o->FreeData, 12);
            memcpy(w + 13, o->GeneralPurpose, 12);
        }
        send_cyclic(0);
        r = 0;
    }
    UNLOCK;
    return r;
}

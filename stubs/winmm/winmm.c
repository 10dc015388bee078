/*
 * winmm.c - stand-in for Windows' multimedia timer (winmm.dll timeSetEvent / timeKillEvent),
 * for Linux only: Mono loads it as libwinmm.so for DllImport("winmm.dll") (src/Win32API.cs).
 * Each timer is one thread that waits uDelay ms between calls of cb(id, 0, dwUser, 0, 0);
 * uFlags bit 0 set = periodic, else one shot. uResolution is ignored. timeKillEvent does not wait
 * for the thread (a callback under way may still end after it): under Mono a join at exit would
 * wait for a thread that can no longer enter managed code.
 *
 * Build: gcc -shared -fPIC -O2 -Wall -o libwinmm.so stubs/winmm/winmm.c -lpthread
 */
#include <errno.h>
#include <pthread.h>
#include <stdlib.h>
#include <time.h>

typedef void (*timer_cb)(int id, int msg, int user, int dw1, int dw2);
typedef struct tmr { struct tmr *next; int id, delay, user, periodic, stop; timer_cb cb; } tmr;

static pthread_mutex_t mx = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t cv;
static pthread_once_t once = PTHREAD_ONCE_INIT;
static tmr *timers;
static int next_id = 1;

static void init(void)
{
    pthread_condattr_t a;
    pthread_condattr_init(&a);
    pthread_condattr_setclock(&a, CLOCK_MONOTONIC);
    pthread_cond_init(&cv, &a);
}

static void unlink_timer(tmr *t)
{
    for (tmr **p = &timers; *p; p = &(*p)->next)
        if (*p == t) { *p = t->next; return; }
}

static void *run(void *arg)
{
    tmr *t = arg;
    struct timespec due;
    clock_gettime(CLOCK_MONOTONIC, &due);
    pthread_mutex_lock(&mx);
    while (!t->stop) {
        due.tv_nsec += (long)t->delay * 1000000L;
        due.tv_sec += due.tv_nsec / 1000000000L;
        due.tv_nsec %= 1000000000L;
        while (!t->stop && pthread_cond_timedwait(&cv, &mx, &due) != ETIMEDOUT) {}
        if (t->stop) break;
        pthread_mutex_unlock(&mx);
        t->cb(t->id, 0, t->user, 0, 0);
        pthread_mutex_lock(&mx);
        if (!t->periodic && !t->stop) {      /* a one-shot timer ends by itself */
            unlink_timer(t);
            t->stop = 1;
        }
    }
    pthread_mutex_unlock(&mx);
    free(t);
    return NULL;
}

int timeSetEvent(int uDelay, int uResolution, timer_cb cb, int dwUser, int uFlags)
{
    (void)uResolution;
    if (!cb || uDelay < 0) return 0;
    pthread_once(&once, init);
    tmr *t = calloc(1, sizeof *t);
    if (!t) return 0;
    t->delay = uDelay; t->user = dwUser; t->periodic = uFlags & 1; t->cb = cb;
    pthread_t th;
    pthread_mutex_lock(&mx);                 /* held until t is listed: the thread starts with lock */
    t->id = next_id++;
    if (pthread_create(&th, NULL, run, t)) { pthread_mutex_unlock(&mx); free(t); return 0; }
    pthread_detach(th);
    t->next = timers;
    timers = t;
    int id = t->id;
    pthread_mutex_unlock(&mx);
    return id;
}

int timeKillEvent(int id)
{
    tmr *t;
    pthread_once(&once, init);
    pthread_mutex_lock(&mx);
    for (t = timers; t && t->id != id; t = t->next) {}
    if (!t) { pthread_mutex_unlock(&mx); return 97; }    /* TIMERR_NOCANDO */
    unlink_timer(t);
    t->stop = 1;                             /* the thread ends and frees t by itself */
    pthread_cond_broadcast(&cv);
    pthread_mutex_unlock(&mx);
    return 0;
}

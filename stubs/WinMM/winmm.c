/*
 * Stand-in for winmm's multimedia timer (timeSetEvent/timeKillEvent) under Mono on Linux, loaded
 * through the dllmap in VoiceConf.dll.config. Each timer is a thread that calls the callback after
 * every delay (TIME_PERIODIC) or once (TIME_ONESHOT) until timeKillEvent stops it.
 */
#include <pthread.h>
#include <stdlib.h>
#include <time.h>

typedef void (*TimerCallback)(unsigned int id, unsigned int msg, int *user, int rsv1, int rsv2);

#define MAX_TIMERS 64
#define TIME_PERIODIC 1

struct Timer {
    unsigned int id;
    int delay;
    int periodic;
    int user;
    volatile int stopped;
    TimerCallback callback;
};

static struct Timer *timers[MAX_TIMERS];
static unsigned int nextId = 1;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

static void *run(void *arg)
{
    struct Timer *t = arg;
    struct timespec ts = { t->delay / 1000, (t->delay % 1000) * 1000000L };
    do {
        nanosleep(&ts, NULL);
        if (!t->stopped)
            t->callback(t->id, 0, &t->user, 0, 0);
    } while (t->periodic && !t->stopped);
    return NULL;
}

unsigned int timeSetEvent(int delay, int resolution, TimerCallback callback, int *user, int type)
{
    pthread_t thread;
    struct Timer *t = calloc(1, sizeof(struct Timer));
    unsigned int slot;
    if (t == NULL || callback == NULL || delay <= 0)
        return 0;
    t->delay = delay;
    t->periodic = (type & TIME_PERIODIC) != 0;
    t->user = user ? *user : 0;
    t->callback = callback;
    pthread_mutex_lock(&lock);
    for (slot = 0; slot < MAX_TIMERS && timers[slot] != NULL; slot++)
        ;
    if (slot == MAX_TIMERS) {
        pthread_mutex_unlock(&lock);
        free(t);
        return 0;
    }
    t->id = nextId++;
    timers[slot] = t;
    pthread_mutex_unlock(&lock);
    if (pthread_create(&thread, NULL, run, t) != 0)
        return 0;
    pthread_detach(thread);
    return t->id;
}

unsigned int timeKillEvent(unsigned int id)
{
    unsigned int slot;
    pthread_mutex_lock(&lock);
    for (slot = 0; slot < MAX_TIMERS; slot++) {
        if (timers[slot] != NULL && timers[slot]->id == id) {
            /* The thread may still be sleeping; it sees the flag and ends. The block is kept. */
            timers[slot]->stopped = 1;
            timers[slot] = NULL;
            pthread_mutex_unlock(&lock);
            return 0;
        }
    }
    pthread_mutex_unlock(&lock);
    return 97; /* MMSYSERR_INVALPARAM */
}

/* Stand-in for the sound device behind winmm.dll's mciSendString, for Linux, where there is
 * neither: built as libwinmm.so beside IXVAVAN.Client.exe, where Mono finds it for
 * DllImport("winmm.dll"). No sound is heard or taken in. Each alias keeps its state: a file's
 * length (a WAV file's from its header, another format's at 128 kbit/s), the position from the
 * time played (held while paused or stopped, never past the length), seek; a recording is as long
 * as it ran, and save writes that much silence as a PCM WAV file. Errors are MCI's numbers. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

#define MCIERR_UNRECOGNIZED_COMMAND 261
#define MCIERR_INVALID_DEVICE_NAME 263
#define MCIERR_MISSING_PARAMETER 273
#define MCIERR_FILE_NOT_FOUND 275
#define MCIERR_FILE_NOT_SAVED 286
#define MCIERR_DUPLICATE_ALIAS 289
#define MAX_ALIASES 8

typedef struct {
    char name[64];
    long length, position, started, recorded;
    int playing, recording;
} Alias;

static Alias aliases[MAX_ALIASES];

static long now_ms(void)
{
    struct timespec t;
    clock_gettime(CLOCK_MONOTONIC, &t);
    return t.tv_sec * 1000L + t.tv_nsec / 1000000L;
}

static Alias *find(const char *name)
{
    for (int i = 0; i < MAX_ALIASES; i++)
        if (aliases[i].name[0] && strcasecmp(aliases[i].name, name) == 0)
            return &aliases[i];
    return NULL;
}

/* Brings a playing alias's position up to now; at the end it stops there. */
static long position(Alias *a)
{
    if (a->playing) {
        long t = now_ms();
        a->position += t - a->started;
        a->started = t;
        if (a->position >= a->length) {
            a->position = a->length;
            a->playing = 0;
        }
    }
    return a->position;
}

static long recorded(Alias *a)
{
    return a->recorded + (a->recording ? now_ms() - a->started : 0);
}

static unsigned read32(const unsigned char *p) { return p[0] | p[1] << 8 | p[2] << 16 | (unsigned)p[3] << 24; }

static long file_length(FILE *f)
{
    unsigned char h[12], c[8], fmt[16];
    unsigned rate = 0;
    fseek(f, 0, SEEK_END);
    long size = ftell(f);
    rewind(f);
    if (fread(h, 1, 12, f) == 12 && memcmp(h, "RIFF", 4) == 0 && memcmp(h + 8, "WAVE", 4) == 0) {
        while (fread(c, 1, 8, f) == 8) {
            unsigned len = read32(c + 4);
            if (memcmp(c, "fmt ", 4) == 0 && len >= 16 && fread(fmt, 1, 16, f) == 16) {
                rate = read32(fmt + 8);
                fseek(f, len - 16 + (len & 1), SEEK_CUR);
            } else if (memcmp(c, "data", 4) == 0 && rate)
                return (long)((unsigned long long)len * 1000 / rate);
            else
                fseek(f, len + (len & 1), SEEK_CUR);
        }
    }
    return size / 16; /* 128 kbit/s is 16 bytes a millisecond */
}

static void put32(unsigned char *p, unsigned v) { p[0] = v; p[1] = v >> 8; p[2] = v >> 16; p[3] = v >> 24; }

static int save_wav(const char *path, long ms)
{
    const unsigned rate = 8000, bytes = (unsigned)(ms * rate / 1000) * 2;
    unsigned char h[44] = "RIFF____WAVEfmt ____________________data____";
    put32(h + 4, 36 + bytes);
    put32(h + 16, 16);
    h[20] = 1; h[21] = 0; h[22] = 1; h[23] = 0;       /* PCM, mono */
    put32(h + 24, rate);
    put32(h + 28, rate * 2);
    h[32] = 2; h[33] = 0; h[34] = 16; h[35] = 0;      /* 16-bit samples */
    put32(h + 40, bytes);
    FILE *f = fopen(path, "wb");
    if (!f)
        return MCIERR_FILE_NOT_SAVED;
    fwrite(h, 1, 44, f);
    for (unsigned i = 0; i < bytes; i++)
        fputc(0, f);
    return fclose(f) == 0 ? 0 : MCIERR_FILE_NOT_SAVED;
}

/* Splits a command into words; a quoted word keeps its spaces. */
static int split(char *s, char **words, int max)
{
    int n = 0;
    while (*s && n < max) {
        while (*s == ' ')
            s++;
        if (!*s)
            break;
        if (*s == '"') {
            words[n++] = ++s;
            while (*s && *s != '"')
                s++;
        } else {
            words[n++] = s;
            while (*s && *s != ' ')
                s++;
        }
        if (*s)
            *s++ = 0;
    }
    return n;
}

static int answer(char *ret, unsigned size, long value)
{
    if (ret && size)
        snprintf(ret, size, "%ld", value);
    return 0;
}

static int open_alias(char **w, int n)
{
    if (n < 6 || strcasecmp(w[n - 2], "alias") != 0)
        return MCIERR_MISSING_PARAMETER;
    if (find(w[n - 1]))
        return MCIERR_DUPLICATE_ALIAS;
    long length = 0;
    if (strcasecmp(w[1], "new") != 0) {
        FILE *f = fopen(w[1], "rb");
        if (!f)
            return MCIERR_FILE_NOT_FOUND;
        length = file_length(f);
        fclose(f);
    }
    for (int i = 0; i < MAX_ALIASES; i++)
        if (!aliases[i].name[0]) {
            memset(&aliases[i], 0, sizeof(Alias));
            snprintf(aliases[i].name, sizeof aliases[i].name, "%s", w[n - 1]);
            aliases[i].length = length;
            return 0;
        }
    return MCIERR_DUPLICATE_ALIAS;
}

unsigned mciSendString(const char *command, char *ret, unsigned size, void *callback)
{
    char buf[1024], *w[12];
    (void)callback;
    if (ret && size)
        ret[0] = 0;
    snprintf(buf, sizeof buf, "%s", command ? command : "");
    int n = split(buf, w, 12);
    if (n < 2)
        return MCIERR_UNRECOGNIZED_COMMAND;
    if (strcasecmp(w[0], "open") == 0)
        return open_alias(w, n);

    Alias *a = find(w[1]);
    if (!a)
        return MCIERR_INVALID_DEVICE_NAME;
    const char *verb = w[0];
    if (strcasecmp(verb, "set") == 0)
        return 0;
    if (strcasecmp(verb, "close") == 0) {
        a->name[0] = 0;
        return 0;
    }
    if (strcasecmp(verb, "status") == 0 && n > 2) {
        if (strcasecmp(w[2], "length") == 0)
            return answer(ret, size, a->length);
        if (strcasecmp(w[2], "position") == 0)
            return answer(ret, size, position(a));
        return MCIERR_UNRECOGNIZED_COMMAND;
    }
    if (strcasecmp(verb, "play") == 0 || strcasecmp(verb, "seek") == 0) {
        position(a);
        if (n > 3)
            a->position = atol(w[3]) < a->length ? atol(w[3]) : a->length;
        a->playing = strcasecmp(verb, "play") == 0 && a->position < a->length;
        a->started = now_ms();
        return 0;
    }
    if (strcasecmp(verb, "pause") == 0 || strcasecmp(verb, "stop") == 0) {
        position(a);
        a->recorded = recorded(a);
        a->playing = a->recording = 0;
        return 0;
    }
    if (strcasecmp(verb, "record") == 0) {
        a->recording = 1;
        a->started = now_ms();
        return 0;
    }
    if (strcasecmp(verb, "save") == 0 && n > 2)
        return save_wav(w[2], recorded(a));
    return MCIERR_UNRECOGNIZED_COMMAND;
}

/*
 * Stand-in for Windows' zlib.dll, built off Windows as libzlib.so beside the program, where Mono
 * looks for DllImport("zlib.dll"). It takes z_stream as Interop.cs lays it out (Windows' 32-bit
 * total_in, total_out, adler and reserved), keeps a real zlib stream for each caller's stream in
 * its state field, copies the in/out fields across on every call, and hands the four functions
 * that ZipFile.cs calls to the system's libz.so.1.
 */
#include <dlfcn.h>
#include <pthread.h>
#include <stdlib.h>
#include <zlib.h>

/* z_stream as the caller marshals it. */
typedef struct {
    Bytef *next_in;
    unsigned int avail_in;
    unsigned int total_in;
    Bytef *next_out;
    unsigned int avail_out;
    unsigned int total_out;
    char *msg;
    z_stream *state;
    void *zalloc;
    void *zfree;
    void *opaque;
    int data_type;
    unsigned int adler;
    unsigned int reserved;
} win_stream;

static int (*real_init)(z_stream *, int, int, int, int, int, const char *, int);
static int (*real_deflate)(z_stream *, int);
static int (*real_reset)(z_stream *);
static int (*real_end)(z_stream *);
static pthread_once_t once = PTHREAD_ONCE_INIT;

/* RTLD_DEEPBIND keeps zlib's own inner calls inside libz.so.1, away from the exports here. */
static void load(void)
{
    void *lib = dlopen("libz.so.1", RTLD_NOW | RTLD_LOCAL | RTLD_DEEPBIND);
    if (lib) {
        real_init = (int (*)(z_stream *, int, int, int, int, int, const char *, int))dlsym(lib, "deflateInit2_");
        real_deflate = (int (*)(z_stream *, int))dlsym(lib, "deflate");
        real_reset = (int (*)(z_stream *))dlsym(lib, "deflateReset");
        real_end = (int (*)(z_stream *))dlsym(lib, "deflateEnd");
    }
}

static z_stream *real(win_stream *w)
{
    pthread_once(&once, load);
    return w && real_end ? w->state : NULL;
}

static void copy_in(win_stream *w, z_stream *z)
{
    z->next_in = w->next_in;
    z->avail_in = w->avail_in;
    z->next_out = w->next_out;
    z->avail_out = w->avail_out;
}

static int copy_out(win_stream *w, z_stream *z, int result)
{
    w->next_in = (Bytef *)z->next_in;
    w->avail_in = z->avail_in;
    w->total_in = (unsigned int)z->total_in;
    w->next_out = z->next_out;
    w->avail_out = z->avail_out;
    w->total_out = (unsigned int)z->total_out;
    w->data_type = z->data_type;
    w->adler = (unsigned int)z->adler;
    return result;
}

/* zlib.h declares these four with z_stream; the caller hands in a win_stream. */
int deflateInit2_(z_stream *strm, int level, int method, int windowBits, int memLevel, int strategy,
                  const char *version, int stream_size)
{
    win_stream *w = (win_stream *)strm;
    z_stream *z;
    int result;

    pthread_once(&once, load);
    if (!real_init || !w || stream_size != (int)sizeof(win_stream))
        return Z_VERSION_ERROR;
    z = calloc(1, sizeof(z_stream));
    if (!z)
        return Z_MEM_ERROR;
    copy_in(w, z);
    result = real_init(z, level, method, windowBits, memLevel, strategy, version, (int)sizeof(z_stream));
    if (result != Z_OK) {
        free(z);
        return result;
    }
    w->state = z;
    return copy_out(w, z, result);
}

int deflate(z_stream *strm, int flush)
{
    win_stream *w = (win_stream *)strm;
    z_stream *z = real(w);
    if (!z)
        return Z_STREAM_ERROR;
    copy_in(w, z);
    return copy_out(w, z, real_deflate(z, flush));
}

int deflateReset(z_stream *strm)
{
    win_stream *w = (win_stream *)strm;
    z_stream *z = real(w);
    if (!z)
        return Z_STREAM_ERROR;
    return copy_out(w, z, real_reset(z));
}

int deflateEnd(z_stream *strm)
{
    win_stream *w = (win_stream *)strm;
    z_stream *z = real(w);
    int result;
    if (!z)
        return Z_STREAM_ERROR;
    result = real_end(z);
    free(z);
    w->state = NULL;
    return result;
}

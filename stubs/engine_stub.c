/* Stand-in for the engine, which these machines lack; not part of the library.
 * A plain native COM object: it hands out one connection point for _IMPEvents, calls the sinks
 * advised there when engine_raise asks it to, and serves IImageCollection with the page images
 * that it reported ready. Its COM layout (vtable slots, BSTR, VARIANT) is the one Mono uses on Linux. */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

typedef int32_t HRESULT;
typedef uint16_t *BSTR;
typedef struct { uint32_t data1; uint16_t data2, data3; uint8_t data4[8]; } GUID;
typedef struct { uint16_t vt, reserved1, reserved2, reserved3; union { int32_t l; struct { void *a, *b; } record; } value; } VARIANT;

#define S_OK 0
#define E_NOTIMPL ((HRESULT)0x80004001)
#define E_NOINTERFACE ((HRESULT)0x80004002)
#define E_INVALIDARG ((HRESULT)0x80070057)
#define CONNECT_E_NOCONNECTION ((HRESULT)0x80040200)
#define VT_I4 3
#define FIRST_EVENT_SLOT 7 /* after IUnknown's 3 and IDispatch's 4 */
#define ON_PAGE_READY 5

static const GUID IID_IUnknown = {0x00000000, 0x0000, 0x0000, {0xC0, 0, 0, 0, 0, 0, 0, 0x46}};
static const GUID IID_IConnectionPointContainer = {0xB196B284, 0xBAB4, 0x101A, {0xB6, 0x9C, 0x00, 0xAA, 0x00, 0x34, 0x1D, 0x07}};
static const GUID IID_IConnectionPoint = {0xB196B286, 0xBAB4, 0x101A, {0xB6, 0x9C, 0x00, 0xAA, 0x00, 0x34, 0x1D, 0x07}};
static const GUID IID_IImageCollection = {0x1B52F3DF, 0xCEAE, 0x4DFC, {0x89, 0x54, 0xF9, 0xC6, 0xA6, 0x4D, 0x31, 0x37}};
static const GUID IID__IMPEvents = {0xBCDAF6C5, 0x8CA2, 0x4EEA, {0xA2, 0x99, 0x45, 0xF0, 0xFE, 0x03, 0x65, 0xF5}};

/* An interface pointer: its vtable, and the engine that it belongs to. */
typedef struct Interface { void *const *vtbl; struct Engine *engine; } Interface;
typedef struct Sink { uint32_t cookie; void *events; } Sink;

typedef struct Engine {
    Interface container; /* IUnknown and IConnectionPointContainer: the engine's identity */
    Interface images;    /* IImageCollection */
    Interface point;     /* the one connection point, a COM object of its own */
    uint32_t refs;
    Sink *sinks;
    int sink_count;
    uint32_t last_cookie;
    BSTR *paths;
    int path_count;
} Engine;

#define ENGINE(self) (((Interface *)(self))->engine)
#define METHOD(object, slot) ((*(void *const **)(object))[slot])

static int same(const GUID *a, const GUID *b) { return memcmp(a, b, sizeof(GUID)) == 0; }

/* A BSTR as Mono lays it out: a byte count, the UTF-16 chars, a NUL, in one block from malloc. */
static BSTR bstr(const uint16_t *text)
{
    if (text == NULL)
        return NULL;
    uint32_t length = 0;
    while (text[length])
        length++;
    char *block = malloc(4 + 2 * length + 2);
    *(uint32_t *)block = 2 * length;
    memcpy(block + 4, text, 2 * length + 2);
    return (BSTR)(block + 4);
}

static void free_bstr(BSTR text)
{
    if (text != NULL)
        free((char *)text - 4);
}

static uint32_t add_ref(void *self) { return ++ENGINE(self)->refs; }

/* The engine lives as long as the process, so the last Release frees nothing. */
static uint32_t release(void *self) { return --ENGINE(self)->refs; }

static HRESULT answer(void *self, void **out)
{
    *out = self;
    add_ref(self);
    return S_OK;
}

static HRESULT engine_query(void *self, const GUID *iid, void **out)
{
    Engine *engine = ENGINE(self);
    if (same(iid, &IID_IUnknown) || same(iid, &IID_IConnectionPointContainer))
        return answer(&engine->container, out);
    if (same(iid, &IID_IImageCollection))
        return answer(&engine->images, out);
    *out = NULL;
    return E_NOINTERFACE;
}

static HRESULT point_query(void *self, const GUID *iid, void **out)
{
    if (same(iid, &IID_IUnknown) || same(iid, &IID_IConnectionPoint))
        return answer(self, out);
    *out = NULL;
    return E_NOINTERFACE;
}

static HRESULT not_implemented(void *self, void *out)
{
    (void)self;
    (void)out;
    return E_NOTIMPL;
}

static HRESULT find_connection_point(void *self, const GUID *iid, void **out)
{
    if (same(iid, &IID__IMPEvents))
        return answer(&ENGINE(self)->point, out);
    *out = NULL;
    return CONNECT_E_NOCONNECTION;
}

static HRESULT advise(void *self, void *sink, uint32_t *cookie)
{
    Engine *engine = ENGINE(self);
    void *events;
    HRESULT result = ((HRESULT (*)(void *, const GUID *, void **))METHOD(sink, 0))(sink, &IID__IMPEvents, &events);
    if (result < 0)
        return result;
    engine->sinks = realloc(engine->sinks, (engine->sink_count + 1) * sizeof(Sink));
    engine->sinks[engine->sink_count].cookie = *cookie = ++engine->last_cookie;
    engine->sinks[engine->sink_count++].events = events;
    return S_OK;
}

static HRESULT unadvise(void *self, uint32_t cookie)
{
    Engine *engine = ENGINE(self);
    for (int i = 0; i < engine->sink_count; i++) {
        if (engine->sinks[i].cookie == cookie) {
            void *events = engine->sinks[i].events;
            memmove(&engine->sinks[i], &engine->sinks[i + 1], (engine->sink_count - i - 1) * sizeof(Sink));
            engine->sink_count--;
            ((uint32_t (*)(void *))METHOD(events, 2))(events);
            return S_OK;
        }
    }
    return CONNECT_E_NOCONNECTION;
}

static HRESULT item(void *self, int32_t index, BSTR *out)
{
    Engine *engine = ENGINE(self);
    if (index < 0 || index >= engine->path_count)
        return E_INVALIDARG;
    *out = bstr(engine->paths[index]);
    return S_OK;
}

static void *const container_vtbl[] = {(void *)engine_query, (void *)add_ref, (void *)release,
    (void *)not_implemented, (void *)find_connection_point};
static void *const images_vtbl[] = {(void *)engine_query, (void *)add_ref, (void *)release, (void *)item};
static void *const point_vtbl[] = {(void *)point_query, (void *)add_ref, (void *)release,
    (void *)not_implemented, (void *)not_implemented, (void *)advise, (void *)unadvise, (void *)not_implemented};

/* A new engine, as its IUnknown pointer. */
void *engine_create(void)
{
    Engine *engine = calloc(1, sizeof(Engine));
    engine->container = (Interface){container_vtbl, engine};
    engine->images = (Interface){images_vtbl, engine};
    engine->point = (Interface){point_vtbl, engine};
    engine->refs = 1;
    return &engine->container;
}

/* Raises event 0 (OnStartJob) ... 11 (OnSettingChangeFailed) on every sink, in the order they
 * were advised: an int parameter takes number, the string parameters text1 and text2. */
void engine_raise(void *self, int event, int number, const uint16_t *text1, const uint16_t *text2)
{
    Engine *engine = ENGINE(self);
    if (event == ON_PAGE_READY) {
        engine->paths = realloc(engine->paths, (engine->path_count + 1) * sizeof(BSTR));
        engine->paths[engine->path_count++] = bstr(text1);
    }
    for (int i = 0; i < engine->sink_count; i++) {
        void *sink = engine->sinks[i].events;
        void *method = METHOD(sink, FIRST_EVENT_SLOT + event);
        BSTR first = bstr(text1), second = bstr(text2);
        VARIANT value = {VT_I4, 0, 0, 0, {number}};
        switch (event) {
        case 0: case 3: case 6: case 7: /* OnStartJob, OnAllPagesPrinted, OnCancelJob, OnUnload */
            ((HRESULT (*)(void *))method)(sink);
            break;
        case 1: case 5: /* OnError(code, description), OnPageReady(page, path) */
            ((HRESULT (*)(void *, int32_t, BSTR))method)(sink, number, first);
            break;
        case 2: case 8: case 9: /* OnPagePrinted, OnProcessingEvent, OnAddRemovePrinter */
            ((HRESULT (*)(void *, int32_t))method)(sink, number);
            break;
        case 4: /* OnProgress(message, value) */
            ((HRESULT (*)(void *, BSTR, int32_t))method)(sink, first, number);
            break;
        case 10: /* OnSettingChanged(section, name, value) */
            ((HRESULT (*)(void *, BSTR, BSTR, VARIANT))method)(sink, first, second, value);
            break;
        case 11: /* OnSettingChangeFailed(section, name) */
            ((HRESULT (*)(void *, BSTR, BSTR))method)(sink, first, second);
            break;
        }
        free_bstr(first);
        free_bstr(second);
    }
}

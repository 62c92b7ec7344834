/*
 * Stands in for the Windows input-method API (imm32.dll); written from this project's callers
 * (src/IControl/CodeTextBox/ImeComponent.cs). It exports the functions ImeComponent declares,
 * with Linux ABI equivalents of their signatures, plus ImmSetCompositionStringW.
 *
 * There is one input context, handed out for every window. With no input method behind it, a
 * string set with ImmSetCompositionStringW(SCS_SETSTR) is committed at once: it is what
 * ImmGetCompositionStringW(GCS_RESULTSTR) returns (UTF-16, sizes in bytes), until the next one
 * is set.
 */
#include <stdint.h>
#include <string.h>

#define GCS_RESULTSTR 0x0800
#define SCS_SETSTR 0x0009
#define THE_HIMC ((intptr_t)1)

static unsigned char result[4096];
static int result_len;
static intptr_t associated = THE_HIMC;
static intptr_t focus;

intptr_t ImmGetContext(intptr_t hwnd)
{
    return THE_HIMC;
}

int ImmReleaseContext(intptr_t hwnd, intptr_t himc)
{
    return 1;
}

intptr_t ImmAssociateContext(intptr_t hwnd, intptr_t himc)
{
    intptr_t previous = associated;
    associated = himc;
    return previous;
}

int ImmCreateContext(void)
{
    return (int)THE_HIMC;
}

int ImmDestroyContext(int himc)
{
    return 1;
}

intptr_t SetFocus(intptr_t hwnd)
{
    intptr_t previous = focus;
    focus = hwnd;
    return previous;
}

/* With a buffer length of 0 returns the size needed; otherwise copies at most len bytes. */
static int get_result(const unsigned char *text, int size, void *buf, int len)
{
    if (len == 0)
        return size;
    if (size > len)
        size = len;
    memcpy(buf, text, size);
    return size;
}

int ImmGetCompositionStringW(intptr_t himc, int index, void *buf, int len)
{
    if (index != GCS_RESULTSTR)
        return 0;
    return get_result(result, result_len, buf, len);
}

/* The ANSI form: the result string in the platform's narrow encoding, UTF-8. */
int ImmGetCompositionString(intptr_t himc, int index, char *buf, int len)
{
    unsigned char text[sizeof result * 3 / 2];
    int size = 0;
    if (index != GCS_RESULTSTR)
        return 0;
    for (int i = 0; i + 1 < result_len; i += 2)
    {
        unsigned int c = result[i] | result[i + 1] << 8;
        if (c >= 0xD800 && c < 0xDC00 && i + 3 < result_len)
        {
            c = 0x10000 + ((c - 0xD800) << 10) + ((result[i + 2] | result[i + 3] << 8) - 0xDC00);
            i += 2;
        }
        if (c < 0x80)
            text[size++] = c;
        else if (c < 0x800)
        {
            text[size++] = 0xC0 | c >> 6;
            text[size++] = 0x80 | (c & 0x3F);
        }
        else if (c < 0x10000)
        {
            text[size++] = 0xE0 | c >> 12;
            text[size++] = 0x80 | (c >> 6 & 0x3F);
            text[size++] = 0x80 | (c & 0x3F);
        }
        else
        {
            text[size++] = 0xF0 | c >> 18;
            text[size++] = 0x80 | (c >> 12 & 0x3F);
            text[size++] = 0x80 | (c >> 6 & 0x3F);
            text[size++] = 0x80 | (c & 0x3F);
        }
    }
    return get_result(text, size, buf, len);
}

int ImmSetCompositionStringW(intptr_t himc, int index, const void *comp, int comp_len,
                             const void *read, int read_len)
{
    if (index != SCS_SETSTR || comp_len < 0 || comp_len > (int)sizeof result)
        return 0;
    memcpy(result, comp, comp_len);
    result_len = comp_len;
    return 1;
}

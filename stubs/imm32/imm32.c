/*
 * Stands in for the Windows input-method API (imm32.dll); written from this project's callers
 * (src/IControl/CodeTextBox/ImeComponent.cs). It exports the functions ImeComponent calls,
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

intptr_t ImmGetContext(intptr_t hwnd)
{
    return THE_HIMC;
}

int ImmReleaseContext(intptr_t hwnd, intptr_t himc)
{
    return 1;
}

/* Returns the context the window had before: there is only the one. */
intptr_t ImmAssociateContext(intptr_t hwnd, intptr_t himc)
{
    return THE_HIMC;
}

/* With a buffer length of 0 returns the size needed; otherwise copies at most len bytes. */
int ImmGetCompositionStringW(intptr_t himc, int index, void *buf, int len)
{
    int size = result_len;
    if (index != GCS_RESULTSTR)
        return 0;
    if (len == 0)
        return size;
    if (size > len)
        size = len;
    memcpy(buf, result, size);
    return size;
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

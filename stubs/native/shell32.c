/* Stands in for Windows' shell32.dll: ShellExecute opens nothing here, it writes
   "ShellExecute <op> <file> <params>" to standard error and returns 42, success as Windows
   counts it (more than 32). */
#include <stdint.h>
#include <stdio.h>

void *ShellExecute(void *hwnd, const char *op, const char *file, const char *params, const char *dir, int show)
{
    fprintf(stderr, "ShellExecute %s %s %s\n", op ? op : "", file ? file : "", params ? params : "");
    return (void *)(intptr_t)42;
}

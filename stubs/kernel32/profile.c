/*
 * Stand-in for the two KERNEL32.DLL profile (INI file) functions that NsipsFileLoader calls through
 * [DllImport]: GetPrivateProfileString and WritePrivateProfileString, for Mono on Linux, where
 * NsipsFileLoader.dll.config maps KERNEL32.DLL to this library. Mono hands the strings over as UTF-8.
 * Section and key names are compared without case; a path's backslashes are read as slashes.
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

/* Where a key stands in the text: its value, its whole line, and the end of its section. */
struct spot {
    const char *value, *value_end;
    const char *line, *line_end;
    const char *section_end; /* where a new key of the section goes; NULL when there is no section */
};

static char *unix_path(const char *path)
{
    char *copy = strdup(path), *c;
    for (c = copy; *c; c++) {
        if (*c == '\\') *c = '/';
    }
    return copy;
}

/* The whole file, or NULL when it can't be read. */
static char *read_all(const char *path)
{
    char *name = unix_path(path), *text;
    FILE *f = fopen(name, "rb");
    long n;
    free(name);
    if (!f) return NULL;
    fseek(f, 0, SEEK_END);
    n = ftell(f);
    fseek(f, 0, SEEK_SET);
    text = malloc(n + 1);
    n = (long)fread(text, 1, n, f);
    text[n] = 0;
    fclose(f);
    return text;
}

static void trim(const char **begin, const char **end)
{
    while (*begin < *end && isspace((unsigned char)**begin)) (*begin)++;
    while (*end > *begin && isspace((unsigned char)(*end)[-1])) (*end)--;
}

static int same(const char *begin, const char *end, const char *name)
{
    return (size_t)(end - begin) == strlen(name) && strncasecmp(begin, name, end - begin) == 0;
}

static void find(const char *text, const char *section, const char *key, struct spot *s)
{
    const char *line, *next, *b, *e, *mark;
    int inside = 0;
    memset(s, 0, sizeof *s);
    for (line = text; *line; line = next) {
        next = strchr(line, '\n');
        next = next ? next + 1 : line + strlen(line);
        b = line;
        e = next;
        trim(&b, &e);
        if (b == e) continue;
        if (*b == '[') {
            mark = memchr(b, ']', e - b);
            e = mark ? mark : e;
            b++;
            trim(&b, &e);
            inside = same(b, e, section);
        } else if (inside && (mark = memchr(b, '=', e - b)) != NULL) {
            const char *key_end = mark, *value = mark + 1;
            trim(&b, &key_end);
            trim(&value, &e);
            if (same(b, key_end, key)) {
                s->value = value;
                s->value_end = e;
                s->line = line;
                s->line_end = next;
                return;
            }
        }
        if (inside) s->section_end = next;
    }
}

unsigned int GetPrivateProfileString(const char *section, const char *key, const char *def,
                                     char *buffer, unsigned int size, const char *file)
{
    char *text = read_all(file);
    const char *value = def ? def : "", *value_end = value + strlen(value);
    unsigned int n = 0;
    struct spot s;
    if (text) {
        find(text, section, key, &s);
        if (s.line) {
            value = s.value;
            value_end = s.value_end;
        }
    }
    if (size > 0) {
        n = (unsigned int)(value_end - value);
        if (n > size - 1) n = size - 1;
        memcpy(buffer, value, n);
        buffer[n] = 0;
    }
    free(text);
    return n;
}

/* Sets the key's value, adding the file, the section or the key as needed; a NULL value deletes the key. */
int WritePrivateProfileString(const char *section, const char *key, const char *value, const char *file)
{
    char *text = read_all(file), *path = unix_path(file);
    const char *cut, *resume;
    struct spot s;
    FILE *f;
    if (!text) text = strdup("");
    find(text, section, key, &s);
    if (s.line) {
        cut = s.line;
        resume = s.line_end;
    } else {
        cut = resume = s.section_end ? s.section_end : text + strlen(text);
    }
    f = fopen(path, "wb");
    if (f) {
        fwrite(text, 1, cut - text, f);
        if (value) {
            if (cut > text && cut[-1] != '\n') fputs("\r\n", f);
            if (!s.section_end) fprintf(f, "[%s]\r\n", section);
            fprintf(f, "%s=%s\r\n", key, value);
        }
        fputs(resume, f);
        fclose(f);
    }
    free(text);
    free(path);
    return f != NULL;
}

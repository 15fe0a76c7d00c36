/*
 * Stand-in of the Windows profile functions GetPrivateProfileStringW and
 * WritePrivateProfileStringW (KERNEL32.DLL is outside code) for CADdyAddIn/IniFile.cs under Mono:
 * the add-in's .dll.config maps KERNEL32.DLL here. Strings are UTF-16 as the Unicode calls pass
 * them; files are UTF-8 text, section and key names compare case-insensitively, and a '\' in a
 * path counts as '/'.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

typedef uint16_t WCHAR;

/* UTF-16 to a new UTF-8 string; NULL stays NULL */
static char *utf8(const WCHAR *s)
{
    if (!s) return NULL;
    size_t n = 0;
    while (s[n]) n++;
    char *out = malloc(4 * n + 1), *p = out;
    for (size_t i = 0; i < n; i++) {
        uint32_t c = s[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n && s[i + 1] >= 0xDC00 && s[i + 1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
        if (c < 0x80) *p++ = c;
        else if (c < 0x800) { *p++ = 0xC0 | c >> 6; *p++ = 0x80 | (c & 0x3F); }
        else if (c < 0x10000) { *p++ = 0xE0 | c >> 12; *p++ = 0x80 | (c >> 6 & 0x3F); *p++ = 0x80 | (c & 0x3F); }
        else { *p++ = 0xF0 | c >> 18; *p++ = 0x80 | (c >> 12 & 0x3F); *p++ = 0x80 | (c >> 6 & 0x3F); *p++ = 0x80 | (c & 0x3F); }
    }
    *p = 0;
    return out;
}

/* appends UTF-8 text as UTF-16 to out[*len], at most max units in all; 0 when it did not fit */
static int put(WCHAR *out, size_t *len, size_t max, const char *s)
{
    const unsigned char *p = (const unsigned char *)s;
    while (*p) {
        uint32_t c = *p++;
        if (c >= 0xF0) { c = (c & 0x07) << 18 | (p[0] & 0x3F) << 12 | (p[1] & 0x3F) << 6 | (p[2] & 0x3F); p += 3; }
        else if (c >= 0xE0) { c = (c & 0x0F) << 12 | (p[0] & 0x3F) << 6 | (p[1] & 0x3F); p += 2; }
        else if (c >= 0xC0) { c = (c & 0x1F) << 6 | (p[0] & 0x3F); p += 1; }
        if (c >= 0x10000) {
            if (*len + 2 > max) return 0;
            c -= 0x10000;
            out[(*len)++] = 0xD800 + (c >> 10);
            out[(*len)++] = 0xDC00 + (c & 0x3FF);
        } else {
            if (*len + 1 > max) return 0;
            out[(*len)++] = c;
        }
    }
    return 1;
}

static char *trim(char *s)
{
    while (*s == ' ' || *s == '\t') s++;
    size_t n = strlen(s);
    while (n > 0 && (s[n - 1] == ' ' || s[n - 1] == '\t' || s[n - 1] == '\r' || s[n - 1] == '\n')) s[--n] = 0;
    return s;
}

typedef struct { char **line; size_t count; } Lines;

static Lines readLines(const char *path)
{
    Lines lines = { NULL, 0 };
    FILE *f = fopen(path, "r");
    if (!f) return lines;
    char buffer[8192];
    while (fgets(buffer, sizeof buffer, f)) {
        lines.line = realloc(lines.line, (lines.count + 1) * sizeof(char *));
        lines.line[lines.count++] = strdup(trim(buffer));
    }
    fclose(f);
    return lines;
}

static void freeLines(Lines *lines)
{
    for (size_t i = 0; i < lines->count; i++) free(lines->line[i]);
    free(lines->line);
}

static char *path(const WCHAR *file)
{
    char *p = utf8(file);
    for (char *c = p; c && *c; c++)
        if (*c == '\\') *c = '/';
    return p;
}

/* the section name of a "[name]" line, else NULL */
static const char *section(char *line, char *name, size_t max)
{
    size_t n = strlen(line);
    if (n < 2 || line[0] != '[' || line[n - 1] != ']' || n - 2 >= max) return NULL;
    memcpy(name, line + 1, n - 2);
    name[n - 2] = 0;
    return trim(name);
}

/* the key of a "key=value" line with its value in *value, else NULL */
static char *keyOf(const char *line, char *key, size_t max, const char **value)
{
    const char *eq = strchr(line, '=');
    if (!eq || line[0] == ';' || (size_t)(eq - line) >= max) return NULL;
    memcpy(key, line, eq - line);
    key[eq - line] = 0;
    *value = eq + 1;
    return trim(key);
}

int GetPrivateProfileStringW(const WCHAR *app, const WCHAR *key, const WCHAR *def, WCHAR *ret, int size, const WCHAR *file)
{
    if (size <= 0) return 0;
    char *file8 = path(file), *app8 = utf8(app), *key8 = utf8(key), *def8 = utf8(def);
    Lines lines = readLines(file8);
    char name[4096], k[4096], v[8192];
    const char *value;
    size_t len = 0;
    int inSection = 0, truncated = 0;
    const char *found = NULL;

    for (size_t i = 0; i < lines.count && !truncated; i++) {
        char *line = lines.line[i];
        const char *s = section(line, name, sizeof name);
        if (s) {
            inSection = app8 && strcasecmp(s, app8) == 0;
            if (!app8) {
                truncated = !put(ret, &len, size - 1, s) || !put(ret, &len, size - 1, "\x01");
            }
            continue;
        }
        char *kk = keyOf(line, k, sizeof k, &value);
        if (!inSection || !kk) continue;
        if (!key8) {
            truncated = !put(ret, &len, size - 1, kk) || !put(ret, &len, size - 1, "\x01");
        } else if (strcasecmp(kk, key8) == 0 && !found) {
            snprintf(v, sizeof v, "%s", value);
            char *t = trim(v);
            size_t n = strlen(t);
            if (n >= 2 && (t[0] == '"' || t[0] == '\'') && t[n - 1] == t[0]) { t[n - 1] = 0; t++; }
            found = t;
        }
    }

    int result;
    if (!app8 || !key8) {
        /* a list: each name ends in a null, the list in one more */
        for (size_t i = 0; i < len; i++)
            if (ret[i] == 1) ret[i] = 0;
        if (truncated) {
            len = size >= 2 ? size - 2 : 0;
            ret[len] = 0;
            if (size >= 2) ret[len + 1] = 0;
            result = size - 2;
        } else {
            ret[len] = 0;
            result = len;
        }
    } else {
        if (!found) {
            snprintf(v, sizeof v, "%s", def8 ? def8 : "");
            size_t n = strlen(v);
            while (n > 0 && v[n - 1] == ' ') v[--n] = 0;
            found = v;
        }
        put(ret, &len, size - 1, found);
        ret[len] = 0;
        result = len;
    }
    freeLines(&lines);
    free(file8); free(app8); free(key8); free(def8);
    return result;
}

int WritePrivateProfileStringW(const WCHAR *app, const WCHAR *key, const WCHAR *str, const WCHAR *file)
{
    if (!app || !file) return 0;
    char *file8 = path(file), *app8 = utf8(app), *key8 = utf8(key), *str8 = utf8(str);
    Lines lines = readLines(file8);
    FILE *f = fopen(file8, "w");
    if (!f) {
        freeLines(&lines);
        free(file8); free(app8); free(key8); free(str8);
        return 0;
    }
    char name[4096], k[4096];
    const char *value;
    int inSection = 0, done = 0;
    size_t pending = 0; /* empty lines held back, to write a new key before them */

    for (size_t i = 0; i <= lines.count; i++) {
        char *line = i < lines.count ? lines.line[i] : NULL;
        const char *s = line ? section(line, name, sizeof name) : NULL;
        if (!line || s) {
            if (inSection && !done && key8 && str8) {
                fprintf(f, "%s=%s\n", key8, str8);
                done = 1;
            }
            for (; pending > 0; pending--) fputs("\n", f);
            if (!line) break;
            inSection = strcasecmp(s, app8) == 0;
            if (inSection && !key8) { done = 1; continue; }
            fprintf(f, "%s\n", line);
            continue;
        }
        if (inSection && !key8) continue;
        if (line[0] == 0) { pending++; continue; }
        for (; pending > 0; pending--) fputs("\n", f);
        char *kk = keyOf(line, k, sizeof k, &value);
        if (inSection && kk && key8 && strcasecmp(kk, key8) == 0) {
            if (str8 && !done) fprintf(f, "%s=%s\n", kk, str8);
            done = 1;
            continue;
        }
        fprintf(f, "%s\n", line);
    }
    if (!done && key8 && str8)
        fprintf(f, "[%s]\n%s=%s\n", app8, key8, str8);
    fclose(f);
    freeLines(&lines);
    free(file8); free(app8); free(key8); free(str8);
    return 1;
}

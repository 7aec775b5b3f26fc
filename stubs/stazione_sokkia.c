/* Stand-in for a SOKKIA total station (series SET) on a serial line: the program's instrument link
 * (src/Strumento/PFCommConf.cs) cannot reach a real instrument here, so this plays one on one end of a
 * pseudo-terminal pair. Protocol as the SOKKIA branch of IterazioneStrumento.ElaboraDatiDaStrumento
 * reads it, with the codes of src/Data/Drv/DATATRANSFER.INI:
 *   'M' (measure) or 'A' (angles)  ->  "<SD mm> <ZA 1/10000 gon> <HA 1/10000 gon>\r\n"
 *   'C' / 'F' / 'T' (CRS/FINE/TRK) ->  "\x06\r\n" (ACK);  0x12 (DC2, sent after each line) is ignored.
 * Each reply is computed from the station and target given:
 *   stazione_sokkia TTY E0 N0 Q0 hs O E N Q hp     (O = orientation, azimuth of circle zero, gon)
 *   stazione_sokkia TTY FILE                       (FILE holds the same nine numbers; re-read at each request)
 * Build: gcc -O2 -o stubs/stazione_sokkia stubs/stazione_sokkia.c -lm */
#include <fcntl.h>
#include <math.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <termios.h>
#include <unistd.h>

static double v[9]; /* E0 N0 Q0 hs O E N Q hp */

static int leggi_file(const char *nome)
{
    FILE *f = fopen(nome, "r");
    if (!f) return 0;
    int n = 0;
    while (n < 9 && fscanf(f, "%lf", &v[n]) == 1) n++;
    fclose(f);
    return n == 9;
}

static double mod400(double a) { a = fmod(a, 400.0); return a < 0 ? a + 400.0 : a; }

int main(int argc, char **argv)
{
    if (argc != 3 && argc != 11) {
        fprintf(stderr, "uso: %s TTY E0 N0 Q0 hs O E N Q hp | %s TTY FILE\n", argv[0], argv[0]);
        return 2;
    }
    for (int i = 0; argc == 11 && i < 9; i++) v[i] = atof(argv[i + 2]);
    if (argc == 3 && !leggi_file(argv[2])) { fprintf(stderr, "file %s: servono 9 numeri\n", argv[2]); return 2; }

    int fd = open(argv[1], O_RDWR | O_NOCTTY);
    if (fd < 0) { perror(argv[1]); return 1; }
    struct termios t;
    if (tcgetattr(fd, &t) == 0) { cfmakeraw(&t); tcsetattr(fd, TCSANOW, &t); }

    unsigned char c;
    char riga[64];
    while (read(fd, &c, 1) == 1) {
        if (c == 'M' || c == 'A') {
            if (argc == 3) leggi_file(argv[2]);
            double dE = v[5] - v[0], dN = v[6] - v[1], dH = (v[7] + v[8]) - (v[2] + v[3]);
            double HD = sqrt(dE * dE + dN * dN), SD = sqrt(HD * HD + dH * dH);
            double ZA = atan2(HD, dH) * 200.0 / M_PI;
            double HA = mod400(mod400(atan2(dE, dN) * 200.0 / M_PI) - v[4]);
            long long ha = llround(HA * 10000.0) % 4000000;
            snprintf(riga, sizeof riga, "%lld %lld %lld\r\n", llround(SD * 1000.0), llround(ZA * 10000.0), ha);
        } else if (c == 'C' || c == 'F' || c == 'T') {
            strcpy(riga, "\x06\r\n");
        } else {
            continue;
        }
        if (write(fd, riga, strlen(riga)) < 0) return 1;
    }
    return 0;
}

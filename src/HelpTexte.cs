/*
 * Holds a fixed library of German help texts on 16-bit x86 assembly and DOS programming, each held
 * in a public static string field built from a verbatim literal. There are no methods, shared
 * state or call order: a caller reads a field by name and gets the whole text, line breaks
 * included. Regions group the texts into basic transfer instructions, arithmetic, BCD, comparisons
 * and jumps, screen colours, subroutines, macros, BIOS and DOS interrupts, the program segment
 * prefix, CPU identification and complete example programs. The fields are not readonly, so an
 * assignment anywhere replaces the text for every later reader.
 */
namespace AsmIDE
{
    /// <summary>
    /// The class has no access modifier and so is internal to its assembly; it is not static, yet
    /// it has only static members, so an instance gives no extra access.
    /// </summary>
    class HelpTexte
    {

        #region Basisbefehle

        /// <summary>
        /// Each line break inside a verbatim literal becomes part of the string as the source
        /// file's own line ending, so the texts carry CR LF or LF depending on how the file is
        /// saved. Tabs such as the one after STC are kept as real tab characters, and their column
        /// depends on the viewer's tab width. This text ends with a newline, as most entries here
        /// do.
        /// </summary>
        public static string Flags = @"Flags

C  Carry Flag, Überlauf
   STC	setzt auf 1
    CLC	setzt auf 0
   CMC	invertiert Carry Flag
Z  Zero Flag
S  Sign Flag

P  Parity Flag, 1 Anzahl der Bits sind ungerade
A  Aux. carry, bezieht sich auf AL, BL etc.
I  Interrupt Flag
D  Direction Flag, für movsb, movsw, lodsb, lodsw, stob, stosw
   d=0 aufwärts,  d=1: abwärts
   STD	setzt auf 1
   CLD	setzt auf 0
O  Overflow Flag, Ergebnis ist zu klein oder zu groß
";

        /// <summary>
        /// The Direction Flag block at the end is copied word for word into Load and Stos as well,
        /// so a wording change must be made in all three texts. Worked numbers: with CX=55, rep
        /// movsw moves 55 words, which is 110 bytes. In an 80-column text screen at segment B800h,
        /// DI=180 is cell 90, and at 160 bytes per row that is row 1, column 10.
        /// </summary>
        public static string Mov = @"Transfer

mov    kopiert von Quelle zum Ziel
    Adressierung:  Lädt die Offset-Adresse in das Register
       mov dx, OFFSET ADR
       lea dx, ADR
       mov dx, ax
       mov ax, DS
       mov ES, ax
       
movsb  kopiert von Quelle zum Ziel, erhöht autom. DI, SI
       erhöht autom. SI
       benötigt VIER Register: DS,ES, DI, SI (ohne rep)
       benötigt FÜNF Register: DS,ES, DI, SI, CX (mit rep)
       kopiert von Quelle DS:SI zum Ziel ES:DI
       mov cx, 55  ;   55 Byte werden kopiert
       mov ES, 0xB800
       mov DI, 180
       mov SI, meinbuffer
       rep movsb
       
movsw  kopiert von Quelle zum Ziel, erhöht autom. DI, SI
       erhöht autom. SI
       benötigt VIER Register: DS,ES, DI, SI (ohne rep)
       benötigt FÜNF Register: DS,ES, DI, SI, CX (mit rep)
       kopiert von Quelle DS:SI zum Ziel ES:DI
       mov cx, 55  ;   55 Worte, also 110 Byte, werden kopiert
       mov ES, 0xB800
       mov DI, 180
       mov SI, meinbuffer
       rep movsw
       
D  Direction Flag, für movsb, movsw, lodsb, lodsw, stob, stosw
   d=0 aufwärts,  d=1: abwärts
   STD	setzt auf 1
   CLD	setzt auf 0

rep  MOVSx      Schleife bis cx=0
";

        /// <summary>
        /// In the byte example, loop decrements CX and jumps back while CX is not zero, so with
        /// CX=10 the lodsb and add pair runs ten times. BL then holds the sum of the ten bytes,
        /// modulo 256. The word variant does the same with AX and BX, and SI moves by 2 per step.
        /// </summary>
        public static string Load = @"Transfer

lodsb  kopiert von Quelle DS:SI zum Ziel AL (load String Byte)
       lodsb  wird benutzt, wenn man aus dem Speicher etwas lesen will
       erhöht autom. SI
       benötigt ZWEI Register: DS, SI (ohne rep)
       benötigt DREI Register: DS, SI, CX (mit rep)
         mov bl,0
         mov cx,10

Beispiel:
         mov SI, offset Adresse mit 10 Byte-Werten
marker1: lodsb			; al= werte[i]
         add bl,al
         loop marker1
       
lodsw  kopiert von Quelle DS:SI zum Ziel AX (load String Word)
       erhöht autom. SI
       benötigt ZWEI Register: DS, SI (ohne rep)
       benötigt DREI Register: DS, SI, CX (mit rep)
         mov bx,0
         mov cx,10

         mov SI, offset Adresse mit 10 DW-Werten
marker1: lodsw			; ax= werte[i]
         add bx,ax
         loop marker1
       
       
D  Direction Flag, für movsb, movsw, lodsb, lodsw, stob, stosw
   d=0 aufwärts,  d=1: abwärts
   STD	setzt auf 1
   CLD	setzt auf 0

rep  loadsx     Schleife bis cx=0
";

        /// <summary>
        /// Before the stores, ES is first loaded from DS through AX, because stosb and stosw write
        /// to ES:DI. Traced with CX=10 and a start value of 1, the byte loop stores 1, 2, …, 10
        /// into consecutive bytes, since inc al follows each store.
        /// </summary>
        public static string Stos = @"Transfer

stosb  kopiert von Quelle AL zum Ziel ES:DI, erhöht autom. DI (store String Byte)
       stosb  wird benutzt, wenn man etwas in den Speicher schreiben will
       erhöht autom. DI
       benötigt ZWEI Register: ES, DI (ohne rep)
       benötigt DREI Register: ES, DI, CX (mit rep)
       kopiert von Quelle AL zum Ziel ES:DI

Beispiel:
          mov ax,ds
          mov es,ax
          mov al,1   ; Anfangswert

          mov cx, Anzahl der Werte
          mov DI, offset Adresse von 10 Byte-Werten
Marker1: stosb		; Werte[i]=al
         inc al
         loop Marker1

          mov ax,ds
          mov es,ax
          mov ax,1   ; Anfangswert

          mov cx, Anzahl der Werte
          mov DI, offset Adresse von 10 DW-Werten
Marker1: stosw       ; Werte[i]=ax
         inc ax
         loop Marker1
stosw  kopiert aus dem AX ins Ziel, erhöht autom. DI (store String Word)
       erhöht autom. DI
       benötigt ZWEI Register: ES, DI (ohne rep)
       benötigt DREI Register: ES, DI, CX (mit rep)
       kopiert von Quelle AX zum Ziel ES:DI

D  Direction Flag, für movsb, movsw, lodsb, lodsw, stob, stosw
   d=0 aufwärts,  d=1: abwärts
   STD	setzt auf 1
   CLD	setzt auf 0

rep  stosx      Schleife bis cx=0
";

        /// <summary>
        /// Both examples compute the count as the label difference b2-b1. That difference equals
        /// the length of b1 only while b2 is declared directly after b1, so reordering or inserting
        /// data between the two changes CX.
        /// </summary>
        public static string CmpBW = @"Vergleichen zweier Bereiche

CmpX  vergleicht zwei Speicherzellen
       CmpX  wird benutzt, wenn man Differenzen oder Gleichheit sucht
Prinzip: es wird immer die Differenz genommen.
         Danach wird mit dem jump-Befehlen ausgewählt.

cmp Op1,Op2  Vergleich Op1 mit Op2: Op1-Op2
cmpsb        Vergleich ES:[DI] - DS:[SI];  DI:=DI+1 oder DI:=DI-1, dto. SI
cmpsw        Vergleich ES:[DI] - DS:[SI];  DI:=DI+2 oder DI:=DI-2, dto. SI
Beispiel rep cmpsb:
   ; vergleiche zwei Bereiche, b1, b2, bis beide Zeichen ungleich sind b1[i]!=b2[i] sind
     b1  db 1,2,3,0,4,5,6,7,8
     b2 db 1,2,3,0,4,5,6,17,8
   mov si, offset b1
   mov di, offset b2
   mov cx, b2-b1
   rep cmpsb      ; repeat wenn differenz gleich
   ; SI = 8,
;  am Ende steht SI steht auf den ersten ungleichen Wert nach 0

Beispiel repnr cmpsb:
   ; vergleiche zwei Bereiche, b1, b2, bis beide Zeichen b1[i]==b2[i] sind
     b1  db 7,8,9,1,5,3,4,5
     b2 db 1,2,3,4,5,6,7,8
   mov si, offset b1
   mov di, offset b2
   mov cx, b2-b1
   repnz cmpsb      ; repeat wenn differenz gleich
   ; SI = 5,
;  am Ende steht SI steht auf den ersten ungleichen Wert nach 0

";

        /// <summary>
        /// The example limits the search to 100 bytes through CX=100. When no zero byte occurs,
        /// repnz stops only because CX has reached 0, so the zero flag has to be tested afterwards
        /// to tell a match from an exhausted count.
        /// </summary>
        public static string ScasBW = @"Suchen mit Register 'al'

ScasX  vergleicht einen Speicherzelle mit AL oder AX
       ScasX  wird benutzt, wenn man einen Wert in einem Speichers sucht
Prinzip: es wird immer die Differenz genommen.
         Danach wird mit dem jump-Befehlen ausgewählt.

scasb        Vergleich al - ES:[DI];  DI:=DI+1 oder DI:=DI-1
scasw        Vergleich ax - ES:[DI];  DI:=DI+2 oder DI:=DI-2

Beispiel:
   ; suche in 'Bereich' das erste Aufkommen von 0
   mov di, offset bereich
   mov cx, 100
   mov al, 0
   repnz scasb      ; repeat wenn differenz ungleich
;  am Ende steht DI steht auf den ersten ungleichen Wert nach 0

";

        /// <summary>
        /// The literal closes right after the last operand, so unlike most entries this text has no
        /// trailing line break. Any code joining texts must not assume that every entry ends with
        /// one.
        /// </summary>
        public static string Xchg = @"xchg   dst,src  Vertauschen der Inhalte
       xchg ax,dx
       xchg es:[bx+5],dx";

        /// <summary>
        /// This is a single-line entry that ends with a line break.
        /// </summary>
        public static string Xlat = @"xlat   al := [bx] + [al] ; Inhalt der Adresse  'BX + al'
";

        #endregion Basisbefehle

        #region Arithmetik

        /// <summary>
        /// Worked numbers from the examples: 20+5 gives 25 in the 8-bit form and 1000+5 gives 1005
        /// in the 16-bit form. The carry block at the end is repeated in Sub, Mult, RORROL, SARSAL
        /// and Div, so an edit to it must be made in all six texts.
        /// </summary>
        public static string Add = @"Arithmetik

add Reg1,Op ==>  Reg1:=Reg1+Op
                 Bsp:
                   mov al,20
                   mov bl,5
                   add al,bl
                   Erg: ax=25
                   
                 Bsp:
                   mov ax,1000
                   mov bx,5
                   add ax,bx
                   Erg: ax=1005
                   
adc Reg1,Op ==>  Reg1:=Reg1+Op+Carry
                   
inc Reg     ==> Reg:=Reg+1, ohne Carry-Flag
                <16-Bit Register> BX
                < 8-Bit Speicher> byte ptr [0080] oder Zahl
                <16-Bit Speicher> word ptr [0200] oder Wert
dec Reg     ==> Reg:=Reg-1, ohne Carry-Flag
                <16-Bit Register> BX
                < 8-Bit Speicher> byte ptr [0080] oder Zahl
                <16-Bit Speicher> word ptr [0200] oder Wert

C     Carry Flag, Überlauf
      STC	setzt auf 1
      CLC	setzt auf 0
";

        /// <summary>
        /// Traced: AL=20 and BL=5, so sub al,bl leaves 15 in AL. The dec entry and the carry block
        /// duplicate lines in Add, so wording changes have to be kept in step across both texts.
        /// </summary>
        public static string Sub = @"Arithmetik

sub Reg1,Op ==>  Reg1:=Reg1-Op
                 Bsp:
                   mov al,20
                   mov bl,5
                   sub al,bl
                   Erg: ax=15
sbb Reg1,Op ==>  Reg1:=Reg1-Op-Carry
                   
dec Reg     ==> Reg:=Reg-1, ohne Carry-Flag
                <16-Bit Register> BX
                < 8-Bit Speicher> byte ptr [0080] oder Zahl
                <16-Bit Speicher> word ptr [0200] oder Wert

C     Carry Flag, Überlauf
      STC	setzt auf 1
      CLC	setzt auf 0
";

        /// <summary>
        /// Worked numbers check out: 111×5 = 555 = 22Bh, which needs AX because it exceeds 255. For
        /// the 16-bit case, 0123h×0234h = 291×564 = 164124 = 2811Ch, which splits into DX=0002h
        /// (high word) and AX=811Ch (low word).
        /// </summary>
        public static string Mult = @"Arithmetik

mul Reg8/Op ==>  AX := Al*reg8  Ergebnis in AX
                 Bsp:  ( ax:=ax*bl )
                   mov al,111;  ah ist null
                   mov bl,5
                   mul bl ; AX:=al*bl=22Bh
mul Reg16/Op==>  DX:AX := AX*op
                 Bsp: (  dx:ax:=ax*bx )
                   mov ax,0123h
                   mov bx,0234h
                   mul bx; DX:AX := AX*BX = 2811C  DX:=2 AX:=811C 
imul  vorzeichenbehaftet, siehe oben
imul  vorzeichenbehaftet, siehe oben

C     Carry Flag, Überlauf
      STC	setzt auf 1
      CLC	setzt auf 0
";

        /// <summary>
        /// This text and SARSAL share an identical body and differ only in their first line, so a
        /// correction to the shift table must be applied to both fields.
        /// </summary>
        public static string RORROL = @"RORROL

sal Reg,n   ==> Shift links,  lsb immer 0, msb ins CF, arithmetic
sar Reg,n   ==> Shift rechts, msb bleibt, lsb ins CF, arithmetic
rcl Reg,n   ==> Shift links,  lsb aus CF, msb ins CF, rotate left carry
rcr Reg,n   ==> Shift rechts, msb aus CF, lsb ins CF, rotate right carry
rol Reg,n   ==> Shift links,  lsb aus msb, msb ins CF, rotate left
ror Reg,n   ==> Shift rechts, msb ins CF, lsb aus msb, rotate right

C     Carry Flag, Überlauf
      STC	setzt auf 1
      CLC	setzt auf 0
";

        /// <summary>
        /// The title line reads SAR / SAL, and the rest matches RORROL line for line.
        /// </summary>
        public static string SARSAL = @"SAR / SAL

sal Reg,n   ==> Shift links,  lsb immer 0, msb ins CF, arithmetic
sar Reg,n   ==> Shift rechts, msb bleibt, lsb ins CF, arithmetic
rcl Reg,n   ==> Shift links,  lsb aus CF, msb ins CF, rotate left carry
rcr Reg,n   ==> Shift rechts, msb aus CF, lsb ins CF, rotate right carry
rol Reg,n   ==> Shift links,  lsb aus msb, msb ins CF, rotate left
ror Reg,n   ==> Shift rechts, msb ins CF, lsb aus msb, rotate right

C     Carry Flag, Überlauf
      STC	setzt auf 1
      CLC	setzt auf 0
";


        /// <summary>
        /// Traced 8-bit case: AX=101 divided by BL=5 gives quotient 20 in AL and remainder 1 in AH.
        /// For idiv, the quotient truncates toward zero and the remainder takes the dividend's
        /// sign. So -101/5 gives AL=ECh (-20) and AH=FFh (-1), 101/-5 gives ECh with remainder 1,
        /// and -101/-5 gives 14h (20) with remainder FFh (-1).
        /// </summary>
        public static string Div = @"Division

div Reg8    ==>  AX:reg8 => AL:=ganzahlig, AH:=Rest
                 Bsp:
                   mov ax,101;  ah ist NULL
                   mov bl,5
                   div bl
                   Erg: al=20, ah=1 (Rest)
div Reg16   ==>  DX:AX/reg16 => AX:=ganzahlig, DX:=Rest
                 Bsp:
                   mov dx,2
                   mov ax,0FFFFFh
                   mov bx,1Eh;
                   div bx;  2:FFFF / 1E
                   Erg: ax=1999h, dx=11h (Rest)
                 Bsp:
                   mov dx,2
                   mov ax,0FFFFh
                   mov bx,2h;
                   div bx;  2:FFFF / 2 = 17FFF  zu groß für AX !!!
                   Erg: ax=11h, dx=1 (Rest)
idiv Reg8   ==>  AX:reg8 => AL:=ganzahlig, AH:=Rest
                 Bsp:
                   mov ax,-101; FF9B  101=1100101b
                   mov bl,5
                   idiv bl
                   Erg: al=ECh, ah=FFh (Rest)
                 Bsp:
                   mov ax,101; 1100101b
                   mov bl,-5;  FB
                   idiv bl
                   Erg: al=ECh, ah=01h (Rest)
                 Bsp:
                   mov ax,-101; FF9B  101=65h
                   mov bl,-5;  FB
                   idiv bl
                   Erg: al=14h, ah=FFh (Rest)
idiv Reg16  ==>  DX:AX/reg16 => AX:=ganzahlig, DX:=Rest
                 Bsp:
                   mov dx,-2
                   mov ax,0FFFFFh
                   mov bx,1Eh;
                   idiv bx;  2:FFFF / 1E
                   Erg: ax=F778, dx=FFEFh (Rest)

C     Carry Flag, Überlauf
      STC	setzt auf 1
      CLC	setzt auf 0
";

        /// <summary>
        /// This is the shortest arithmetic entry and carries no example. neg computes 0 minus the
        /// operand (two's complement); not flips every bit (one's complement).
        /// </summary>
        public static string Logik = @"Logik

neg Reg  ==> Negation des Registers, 2er Kompliment
not Reg  ==> Negation des Registers, 1er Kompliment
and Reg,Reg/Op ==> bitweises AND
or Reg,Reg/Op  ==> bitweises OR
xor Reg,Reg/Op ==> bitweises XOR
";
        #endregion Arithmetik

        #region BCD

        /// <summary>
        /// Traced: 25h+17h = 3Ch, and since the low nibble C exceeds 9, DAA adds 6, giving 42h, the
        /// packed BCD for 42. For DAS, 21h-17h = 0Ah, which is corrected to 04h. For AAM, 7×4 = 28
        /// = 1Ch becomes AH=2, AL=8. For AAD, AH=1 and AL=5 give 1×10+5 = 15 = 0Fh, and AH=4 and
        /// AL=2 give 42 = 2Ah.
        /// </summary>
        public static string BCD = @"BCD-Befehle

es gibt es ungepackte und gepackte BCD-Zahlen
und es gibt normale Binär-Zahlen
und es gibt Befehle, für die Umwandlung (AAA)
BCD Zahlen sind immer positiv

AAA   Binär-ASCII-Korrektur nach Addition
         binär Zahl in ungepackte BCD-Zahlen in al
         maximal ist 99 in AL erlaubt
         WICHTIG: AH muss NULL sein

         Beispiel:
           mov al, 14
           AAA; ergibt AX=0104, entspricht 14 in BCD)

         Beispiel:
           mov al, 14
           add al, 9;  in AL steht 17h
           AAA; ergibt AX=010D, entspricht nicht 23 in BCD)
           AAA; ergibt AX=0203, entspricht jetzt 23 in BCD)

DAA   Dezimalkorrektur nach Addition, gepackte BCD-Zahlen
         In AL steht eine gepackte BCD Zahl
         In CL steht eine gepackteBCD Zahl
         Die Addition erfolgt aber normal
         danach Korrektur für BCD +6
         Beispiel:
           mov ax, 0025h
           add al, 17h  ; Ergebnis Ah=3Ch
           DAA; nun steht in AL die 42h

AAS    Binär-ASCII-Korrektur nach Subtraktion
         In AL steht eine BCD Zahl
         In CL steht eine BCD Zahl
         Die Subtraktion erfolgt aber normal
         danach Trennung in BCD
         Beispiel:
           mov ax, 0021h
           sub al, 17h  ; Ergebnis Ah
           AAS; nun steht in AL die 4, AH hat den Wert 0FFh

DAS    Dezimalkorrektur nach Subtraktion, gepackte BCD-Zahlen
         In AL steht eine gepackte BCD Zahl
         In CL steht eine gepackteBCD Zahl
         Die Subtraktion erfolgt aber normal
         danach Korrektur für BCD +6
         Beispiel:
           mov ax, 0021h
           sub al, 17h  ; Ergebnis Ah=0Ah
           DAS; nun steht in AL die 4

AAM    Binär-ASCII-Korrektur NACH Multiplikation
         Die Multiplikation erfolgte normal
         danach Trennung in BCD
         Beispiel:
           mov al, 07h
           mov cl, 04h
           mul cl  ; in AL steht nun 28 oder 1Ch
           AAM; ergibt AX=0208, BCD-Zahl

AAD    Binär-ASCII-Korrektur vor Division
         AH-LOW-Byte und AL-High-Byte sind eine BCD-Zahl
         ungepackte BCD wird in eine Binär-Zahlen umgewandelt
         Beispiel:
           mov ah,01h
           mov al,05h
           AAD    ; al hat nun den Wert 0Fh
         Beispiel:
           mov ah,04h
           mov al,02h
           AAD    ; al hat nun den Wert 2Ah

";
        #endregion BCD

        #region Vergleiche/JUMP
        /// <summary>
        /// Traced examples: with AL=7 and BL=8, cmp forms 7-8. jg is not taken, so the else path
        /// sets CL=0. In the second example jle is taken, so CL=1. In the closing loop, CX starts
        /// at 5 and loop runs the body five times, so AX ends at 5.
        /// </summary>
        public static string Jump = @"Vergleiche / Jumps

Prinzip: es wird immer die Differenz genommen.
         Danach wird mit dem jump-Befehlen ausgewählt.

cmp Op1,Op2  Vergleich Op1 mit Op2: Op1-Op2
cmpsb        Vergleich ES:[DI] - DS:[SI];  DI:=DI+1 oder DI:=DI-1, dto. SI
cmpsw        Vergleich ES:[DI] - DS:[SI];  DI:=DI+2 oder DI:=DI-2, dto. SI

scasb        Vergleich al - ES:[DI];  DI:=DI+1 oder DI:=DI-1
scasw        Vergleich ax - ES:[DI];  DI:=DI+2 oder DI:=DI-2

jmp Adr      unbedingter Sprung
je  Adr      bedingter Sprung, wenn gleich
jz  Adr      bedingter Sprung, wenn Zeroflag gesetzt
jne Adr      bedingter Sprung, wenn Zeroflag nicht gesetzt
jnz Adr      bedingter Sprung, wenn Zeroflag nicht gesetzt
jl  Adr      bedingter Sprung, wenn op1 < Op2
jle Adr      bedingter Sprung, wenn op1 <= Op2
jg  Adr      bedingter Sprung, wenn op1 > Op2
jge Adr      bedingter Sprung, wenn op1 >= Op2

jc  Adr      bedingter Sprung, wenn Carryflag gesetzt
jnc Adr      bedingter Sprung, wenn Carryflag nicht gesetzt
js  Adr      bedingter Sprung, wenn Signflag gesetzt
jns Adr      bedingter Sprung, wenn Signflag nicht gesetzt
jo  Adr      bedingter Sprung, wenn Overflowflag gesetzt
jno Adr      bedingter Sprung, wenn Overflowflag nicht gesetzt

loop Adr     bedingter Sprung, wenn CX>0
loopne Adr   bedingter Sprung, wenn CX>0 und Z-Flag nicht gesetzt ist

Ablauf:
-------
  1) compare zweier Werte (Reg/Reg oder Reg/Konstante
  2) CPU setzt die Flags Sign und Zero
  3) mit jump werden die Flags abgefragt:
  a==b  =>  zero-Flag ist gesetzt 
  a!=b  =>  zero-Flag ist nicht gesetzt 
  a>b  =>   sign-Flag ist nicht gesetzt 
  a<b  =>   sign-Flag ist gesetzt 



 Beispiele:
  if (al>ab) ...
    cl=1
  else
    cl=0
   mov mov al,7
   mov mov bl,8
   cmp al,bl   ; nun wird die Differenz gebildet, diese wird intern gespeichert
   jg al_gt_bl  ; Sprungmarke
     mov cl,0  ; ELSE-Fall
   jmp weiter
  
  al_gt_bl:
     mov cl,1  ; THEN-Fall
  
  weiter:
  
  
  
  if (al<=ab) ...
    cl=1
  else
    cl=0
   mov mov al,7
   mov mov bl,8
   cmp al,bl   ; nun wird die Differenz gebildet, diese wird intern gespeichert
   jle al_le_bl  ; Sprungmarke
     mov cl,0  ; ELSE-Fall
   jmp weiter
  
  al_le_bl:
     mov cl,1  ; THEN-Fall
  
  weiter:
  
  
Beispiel einer Schleife:
------------------------
	5x Summieren in ax
	mov cx,5
	mov ax,0
M1:	inc ax
	loop M1   ; cx=c1-1    dann  if cx>0 then goto M1
";

        #endregion Vergleiche/JUMP

        /// <summary>
        /// An attribute byte splits into a high nibble (blink bit and background) and a low nibble
        /// (intensity bit and text colour), so the two hex digits of each example map onto those
        /// halves. In 0A4h, for example, bit 7 is set, which is why that entry is marked blinking.
        /// </summary>
        public static string Farben = @"Farbattribute für den direkten Speicher

Bits:
012  Red Green Blue, Textfarbe
3    Intensivbit
456  Red Green Blue, Hintergrundfarbe
7    Blinkend, funktioniert nur im Vollbildschirm

Beispiele:
----------
070h:  weißer Hintergrund, schwarzer Text
017h   blauer Hintergrund, weißer Text
027h   grüner Hintergrund, weißer Text
047h   roter Hintergrund,  weißer Text
024h   grüner Hintergrund, roter Text
0A4h   Blinkend, grüner Hintergrund

Blinkend funktioniert nur im DOS-Modus: 
 umschalten mit Alt+Enter
";

        /// <summary>
        /// call pushes the return address and ret pops it, which is why addOne can return to the
        /// caller. Traced: AX=5 before the call and 6 after it.
        /// </summary>
        public static string Subroutine = @"Unterprogramme

call Adresse, Sprung zum Unterprogramm
ret           Rücksprung

Beispiel:
	mov ax,5
	call addOne

addOne:
	inc ax
	ret
";

        #region Makros

        /// <summary>
        /// The local directive makes loop1 a fresh label in each expansion, so BELL can be used
        /// more than once without duplicate label errors. Traced: BELL 4 sets CX=4, so character 7
        /// is output four times. Errors inside a macro surface at the line where it is used, which
        /// is why the text advises testing the body as plain code first.
        /// </summary>
        public static string Makro = @"Makros

Makros beginnen mit dem Namen, dann Macro und optionale Parameter

Beispiele:
AUSGABE   MACRO addresse     ; Makrodefintion
          mov   dx,OFFSET addresse          ; Input  = Ah
          mov   Ah,9h                       ; Output = 9h
          int   21h
ENDM

Aufgerufen wird das Makro mit dem Namen:
   AUSGABE  sText


BELL   MACRO   dauer
        local loop1                     ; lokale marker, oder @@loop1  
        mov   CX,dauer                  ;  Schleifenzaehler
loop1:
        mov   dl,7                      ;  Klingelzeichen
        mov   ah,2                      ;  Funktion Ausgabe Zeichen
        int   21h                       ;
        loop  loop1                     ; CX=CX-1  if CX>0 then goto loop1
ENDM                                    ; Ende des Makros

Aufgerufen wird das Makro mit dem Namen:
   BELL  4


Positioniert werden die Makros im Codesegment vor start
assume cs:prog_seg, ds:data_seg, ss:stack_seg
   ; hier Makros einfügen
start:  mov ax,data_seg

WICHTIG:
Testen Sie das Makros erst als im normalen Quellcode
Sind im Makro Fehler, z. B. ein Semikolon zu viel,
wird die Fehlermeldung im aufrufenden Teil angezeigt!
";

        #endregion Makros

        #region Interrupts


        /// <summary>
        /// AX=3 means AH=0 and AL=3, so this is the video mode set call with mode 3. Setting the
        /// mode is what clears the screen. The literal has no trailing line break.
        /// </summary>
        public static string Bios10h_ScreenClear = @"INT 10H:Bildschirm löschen
Aufruf:
mov ax,3
int 10h";

        /// <summary>
        /// The function number always goes in AH, and page BH is usually 0. For function 13h with
        /// AL=2 or 3, the string holds character and attribute pairs, so CX characters take 2×CX
        /// bytes at ES:BP. With AL=0 or 1, each character is one byte and BL gives the attribute.
        /// </summary>
        public static string Bios10h_ScreenReadWrite = @"INT 10H:02H KURSORPOSITION SETZEN
Aufruf:
AH 02
DH Kursorzeile
DL Kursorspalte
BH Bildschirmseite, meist =0


INT 10H:03H KURSORPOSITION LESEN
Aufruf:
AH 03 DH Kursorzeile
BH Bildschirmseite, meist =0
Rückgabe:
CX Akt. Kursorart
DL Kursorspalte


INT 10H:08H ZEICHEN UND ATTRIBUT LESEN
Aufruf
AH 08
BH Seite, meistens 0
Rückgabe:
AL gelesenes Zeichen
AH gelesenes Attribut


INT 10H:09H ZEICHEN UND ATTRIBUT SCHREIBEN (ohne Kursormanipulation)
Aufruf:
AH 09
AL Zeichen
BL Attribut
BH Seite, meistens 0
CX Wiederholungsfaktor


INT 10H:0AH ZEICHEN SCHREIBEN (ohne Kursormanipulation)
Aufruf
AH 0AH
AL Zeichen
BH Seite, meistens 0
CX Anzahl


INT 10H:0EH ZEICHENAUSGABE MIT KURSORAKTUALLISIERUNG
Aufruf
AH 0EH
AL Zeichen
07H (Piepton), 08H (Kursor links), 0AH (Zeilenvorschub) und 0DH
(Wagenrücklauf) werden als Steuerzeichen behandelt!


INT 10H:13H ZEICHENKETTENAUSGABE MIT ATTRIBUT
Aufruf:
AH 13H
ES:BP Adresse der Zeichenkette
CX Zeichenanzahl
DX Kursorposition
BH Seite, meistens 0
AL Modifikationswert
BL Attribut
Modifikationswert:
AL =0: BL=Attribut, keine Kursorveränderung
   =1: BL=Attribut, Kursor hinter letztem Zeichen
   =2: Zeichenkette besteht aus Zeichen (Low Byte) und Attribut (High Byte),
       keine Kursorveränderung
   =3: Zeichenkette besteht aus Zeichen (low Byte) und Attribut (high Byte),
       Kursor hinter letztem Zeichen


";

        /// <summary>
        /// Function 00h waits until a key is available, while 01h returns at once and reports
        /// through the zero flag. ZF=0 means a key is waiting and ZF=1 means the buffer is empty.
        /// Function 02h returns one bit per shift or lock key in AL.
        /// </summary>
        public static string Bios16h = @"INT 16H:00H ZEICHEN VON TASTATUR LESEN
Aufruf:
AH 00H
AH Tastaturcode
Rückgabe:
AL ASCII-Code
AH Tastaturcode
bei AL=00H, enthält AH den erweiterten Tastaturcode


INT 16H:01H TEST ZEICHEN VERFÜGBAR
Aufruf:
AH 01H
Rückgabe:
Z-Flag Ergebnis
       Z=0 Zeichen verfügbar
       Z=1 kein Zeichen im Tastaturpuffer
AL Zeichen
AH Tastaturcode


INT 16H:02H ABFRAGE TASTATURSTATUS
Aufruf:
AH 02H
Rückgabe:
AL Status der Shift-Taste
 (7)=INS/Einf; (6)=CAPS-LOCK; (5)=NUM-LOCK; (4)=SROLL-LOCK
 (3)=ALT; (2)=CTRL/STRG; (1)=SHIFT-LEFT (0)=SHIFT-RIGHT
";

        #endregion Interrupts

        #region Dos21h

        /// <summary>
        /// Function 09h prints up to, but not including, the first '$', which is why the example
        /// strings elsewhere in this class end in '$'. The 02h, 05h, 06h and 09h blocks reappear
        /// word for word in Dos21h_Read, so edits must be copied there. The literal has no trailing
        /// line break.
        /// </summary>
        public static string Dos21h_Write = @"Int 21h IO-Funktionen:


INT 21H:02H DISPLAY CHARAKTER (Ausgabe auf Standard-Ausgabegerät)
Aufruf:
AH 02
DL Zeichen (ASCII)


INT 21H:05H PRINT CHARACTER (Ausgabe auf Standard-Drucker)
Aufruf
AH 05
DL Zeichen (ASCII)


INT 21H:06H DIRECT CONSOLE I/O
Aufruf
AH 06
DL Zeichen oder Steuerbyte
Rückgabe:
DL=0FFH=>Eingabe (mit Z-Flag bestätigt)
DL=ASCII=>Ausgabe


INT 21H:09H DISPLAY STRING (Ausgabe eines String bis $)
Aufruf:
AH 09
DS:DX Zeiger auf Stringanfang";

        /// <summary>
        /// Buffer layout for 0Ah, traced: with the first byte set to 10, at most nine characters
        /// plus Return fit. The byte at DS:DX+1 receives the number of characters typed, not
        /// counting Return, and the characters start at DS:DX+2.
        /// </summary>
        public static string Dos21h_Read = @"Int 21h IO-Funktionen:


INT 21H:01H READ KEYBOARD AND ECHO
Aufruf
AH 01
Rückgabe:
AL ASCII-Code des Zeichens


INT 21H:02H DISPLAY CHARAKTER (Ausgabe auf Standard-Ausgabegerät)
Aufruf:
AH 02
DL Zeichen (ASCII)


INT 21H:05H PRINT CHARACTER (Ausgabe auf Standard-Drucker)
Aufruf
AH 05
DL Zeichen (ASCII)


INT 21H:06H DIRECT CONSOLE I/O
Aufruf
AH 06
DL Zeichen oder Steuerbyte
Rückgabe:
DL=0FFH=>Eingabe (mit Z-Flag bestätigt)
DL=ASCII=>Ausgabe


INT 21H:07H DIRECT CONSOLE INPUT (ohne CTRL-C)
Aufruf
AH 07
Rückgabe:
AL gelesenes Zeichen (ASCII)


INT 21H:08H READ KEYBOARD (mit CTRL-C)
Aufruf
AH 08
Rückgabe:
AL gelesenes Zeichen (ASCII)


INT 21H:09H DISPLAY STRING (Ausgabe eines String bis $)
Aufruf:
AH 09
DS:DX Zeiger auf Stringanfang


INT 21H:0AH BUFFERED KEYBOARD INPUT
Aufruf:
AH 0AH
DS:DX Zeiger auf Pufferanfang
Pufferaufbau:
  DS:DX: Anz. der max. einzugebenden Bytes (incl. RETURN)
  DS:DX+1: Zähler (Anzahl der abgespeicherten Bytes, ohne RETURN)
  DS:DX+2: 1.Zeichen
  DS:DX+3: 2.Zeichen usw.
  bis
  DS:DX+n: 00H (RETURN-Kennzeichen)


INT 21H:0CH FLUSH BUFFER,READ KEYBOARD
Aufruf:
mov AH,0CH
AL      Code der Unterfunktion (Puffer wird gelöscht,
        weiteres hängt von derUnterfunktion ab)
        Unterfunktionen: 01H, 06H, 07H, 08H, 0AH (s.Bl.7.4)
int 21h
Rückgabe:
";

        /// <summary>
        /// Traced: at 10:05:30.25, the call returns CH=10, CL=5, DH=30 and DL=25. Each field is
        /// binary, not BCD, within the ranges given. The literal has no trailing line break.
        /// </summary>
        public static string Dos21h_Zeit = @"Int 21h Zeit-Funktion: 02Ch

Aufruf:
mov ah,2Ch
int 21h
Rückgabe:
CH:  Stunden,  0-23
CL:  Minuten   0-59
DH:  Sekunden, 0-59
DL:  Hunderstelsekunden, 0-99";


        /// <summary>
        /// Because the literal is verbatim, the backslashes in the sample path are literal
        /// characters, not escapes. All five handle calls follow one convention: CF=0 means
        /// success, with the handle or byte count in AX, and CF=1 means failure, with the error
        /// code in AX. Handles 0 to 4 are open before the program starts.
        /// </summary>
        public static string Dos21h_Datei = @"Int 21h File-Funktionen:

1.wichtigste Handles:
    3CH-Handle erstellen (create handle, neue Datei erstellen)
    3DH-Handle eröffnen (open handle, vorhandene Datei öffnen)
    3EH-Handle schließen (close handle)
    3FH-Handle lesen (read handle)
    40H-Handle schreiben (write handle)
    weitere:42H,45H,46H,5AH,67H,68H, u.a.


2.Handle-Nummerierung:
=> max. Anzahl richtet sich nach CONFIG.SYS ( FILES=x )
   festeingestellte Handle-Nr.: (sind immer eröffnet)
    0000H Standardeingabe
    0001H Standardausgabe
    0002H Standardfehlerausgabe
    0003H Standardhilfseinheit (AUX)
    0004H Standarddrucker


3.Funktionen:


3CH-create handle
 erzeugt eine neue Datei bzw. löscht eine vorhandene Datei
Aufruf:
   AH =3CH
   DS:DX = Zeiger auf ASCII-String (endet mit Charecter null)
   CX = File-Attribut

ASCII-String:Lw,Pfad,NAME.TYP,00H z.B.:C:\PFAD1\PFAD2\DATEI.TYP,00H
(max.128 Byte)
   CX:File-Attribut:
   (7),(6)-res. (5)-Archive Bit (4)-Subdirectory (3)-Volume Label
   (2)-System File (1)-Hidden File (0)-Read O
y
   (4) und (3) lassen sich nicht ändern-->0 (nur lesen)
Rückgabe:
   CarryFlag=0--> kein Fehler AX=Handle-Nr.
   CarryFlag=1--> Fehler AX=Fehlercode
   AX=3-->Pfad nicht gefunden
   AX=4-->keine File-Nr. frei (zuviele eröffnete Files)
   AX=5-->Zugriff abgelehnt (Zugriffsrechte)


3DH-open handle
Eröffnen eines Handle, unabhängig von seinen Attributen
Aufruf:
   AH=3DH
   AL=Eröffnungsmodus (Access-Code)
   DS:DX=Zeiger auf ASCII-String (endet mit Charecter null)
   AL=Access-Code
(7)-Übernahmeflag (0=File kann an andere Prozesse vererbt werden)
(6)(5)(4) Nutzungsart (Sharing Mode):
0 0 0 Kompatibilitätsmodus (File-Nutzung nicht im Netzwerk)
0 0 1 Lesen/Schreiben unterbinden (Deny both)
0 1 0 Schreiben unterbinden (Deny write)
0 1 1 Lesen unterbinden (Deny read)
1 0 0 nichts unterbinden (Deny none)
x x x nicht zugelassen
(3)-res.
(2)(1)(0) Zugriffsfeld (Access Code)
0 0 0 nur Lesen
0 0 1 nur Schreiben
0 1 0 Lesen/Schreiben
x x x nicht zugelassen
Rückgabe:
   CarryFlag=0--> kein Fehler AX=Handle-Nr.
   CarryFlag=1--> Fehler AX=Fehlercode
   AX=1-->Sharing-File muß geladen werden
   AX=2-->File nicht gefunden
   AX=3-->Pfad nicht gefunden
   AX=4-->keine File-Nr. frei (zuviele eröffnete Files)
   AX=5-->Zugriff abgelehnt (Zugriffsrechte)
   AX=0CH-->ungültiger Zugriffscode


3EH-close handle
Aufruf:
   AH=3EH
   BX=Handle-Nr.
Rückgabe:
   CarryFlag=0--> kein Fehler
   CarryFlag=1--> Fehler AX=Fehlercode
   AX=6-->ungültige Handle-Nr.


3FH-read handle
Lesen einer bestimmten Anzahl von Zeichen
Aufruf:
   AH=3FH
   BX=Handle-Nr.
   CX=Anzahl zu lesender Bytes
   DS:DX=Zeiger auf Zielspeicher
Rückgabe:
   CarryFlag=0--> kein Fehler AX=Anzahl der gelesenen Bytes
   CarryFlag=1--> Fehler AX=Fehlercode
   AX=5-->Zugriff abgelehnt (Zugriffsrechte)
   AX=6-->ungültige Handle-Nr.


40H-write handle
Schreiben einer bestimmten Anzahl von Bytes
Aufruf:
   AH=40H
   BX=Handle-Nr.
   CX=Anzahl zu schreibender Bytes
   DS:DX=Zeiger auf Quellspeicher
Returnwerte:
   CarryFlag=0--> kein Fehler AX=Anzahl der geschriebenen Bytes
   CarryFlag=1--> Fehler AX=Fehlercode
   AX=5-->Zugriff abgelehnt (Zugriffsrechte)
   AX=6-->ungültige Handle-Nr.";


        /// <summary>
        /// The register table mixes tabs and spaces for alignment, so its columns line up only at
        /// the tab width used when it was typed.
        /// </summary>
        public static string Dos25h = @"Intr 25h

Lesen eines Sektors

Register  	Bemerkung
al         	Laufwerksnummer
bx  	      Speicheradresse
cx  	      Anzahl der Sektoren
dx  	      mit 0, als ersten Cluster
";
        #endregion Dos21h

        #region Program Segment Prefix

        /// <summary>
        /// In a verbatim literal a doubled quote yields one quote character, so the output shows
        /// "P". Traced count: for XYZ DATEI.TXT, the byte at 80h is 0Ah, one space plus nine name
        /// characters. The example decrements that to 9, which skips the leading space, then copies
        /// 9 bytes from 82h with rep movsb. DS still points at the PSP for lodsb and movsb, because
        /// only ES was reloaded.
        /// </summary>
        public static string Psp = @"PSP

PSP – Program Segment Präfix (wird jeder .EXE- oder .COM-Datei vorangestellt, akt. DS
zeigt beim Aufruf auf PSP)

Adresse    Funktion/Inhalt                             Typ
00H        Aufruf INT 20H                              2 BYTE
02H        Endadresse des durch das Programm belegten  1 WORD
           Speichers (nur Segmentadresse)
04H        res.                                        1 BYTE
05H        FAR-CALL zum INT 21H                        5 BYTE
0AH        Kopie des INT-Vektors 22H                   1 PTR
0EH        Kopie des INT-Vektors 23H                   1 PTR
12H        Kopie des INT-Vektors 24H                   1 PTR
16H        res.                                        22 BYTE
2CH        Segmentadresse des Enviroment-Blockes       1 WORD
2EH        res.                                        46 BYTE
5CH        FCB #1                                      16 BYTE
6CH        FCB #2                                      16 BYTE
7CH        res.                                        4 Byte
80H        Anzahl der Zeichen in der Kommandozeile     1 BYTE
           (exclussiv des abschließenden CR)
81H        Kommandozeile                               max 127 BYTE
           (beginnt mit Leerzeichen 20H)
82H        Ab hier stehen die eigentlichen Parameter


Parameterübergabe an Programme
           z.B. TEST Parameter
im aktuellen DS+80H steht:
DS+80H:    0AH (Länge in Bytes, einschl. Leerzeichen)
DS+81H:    20H (Leerzeichen)
DS+82H     50H (=""P"")
DS+83H     61H (=""a"")
DS+84H     72H (=""r"") usw.

um z.B. einen Programmnamen zum Öffnen eines Files zu übergeben:
Aufruf: XYZ DATEI.TXT
=>DS:80H: 0AH 20H 44H 41H 54H 45H 49H 2EH 54H 58H 54H
(DATEI.TXT könnte auch ""Lw:\PFAD\NAME.TYP"" sein)

Beispiel:
  anzParam db 0
  parameterzeichen db 127 dup(0)

 in data_seg steht die Adresse des Datensegment
 in DS steht die Adresse des PSP
  start:  mov ax, data_seg
    mov es, ax        ; statt DS wird nun ES verwendet
    mov si, 80h
    lodsb;            ; in al steht die Anzahl der parameter
    dec al            ; um eins reduzieren, da das Leerzeichen mitzaehlt
    mov anzParam, al  ; nun wird die Anzahl
    mov ah,0
    mov cx, ax
    mov di, offset parameterzeichen
    mov si, 82h
    rep movsb
";


        #endregion Program Segment Prefix

        #region CPU IDs

        /// <summary>
        /// The text lists the vendor identification strings returned by the CPUID query and a
        /// second query for the processor name. Each result is assembled from four-byte register
        /// parts. The literal has no trailing line break.
        /// </summary>
        public static string CPUID = @"CPU ID

Die CPUID kann über Assembler-Befehle abgefragt werden.
Dazu muss aber der erweiterte Modus eingeschaltet werden (.586)
Das bedeutet eine separate Datei !
Bitte NUR den unteren Teil in eine neue Assemblerdatei eintragen

Weitere Informationen:
www.sandpile.org/ia32/cpuid.htm

Beispiel: Ausgabe des CPU-Namens
 Funktionnumer für eax: 00h
 Schreibt automatisch in den ersten 16 Byte des Datensegmentes
 eax: Pointer auf den vierten Teil
 ebx: Pointer auf den ersten Teil
 ecx: Pointer auf den dritten Teil
 edx: Pointer auf den zweiten Teil
 alle Teile haben eine Länge von 4 Byte

AUSGABE:
 GenuineIntel Intel processor
 UMC UMC UMC UMC processor
 AuthenticAMD AMD processor
 CyrixInstead Cyrix processor
 NexGenDriven NexGen processor
 CentaurHauls Centaur processor
 RiseRiseRise Rise Technology processor
 SiS SiS SiS SiS processor
 GenuineTMx86 Transmeta processor
 Geode by NSC National Semiconductor processor

Beispiel: Ausgabe der Prozessorleistung
 Schreibt automatisch in den ersten 16 Byte des Datensegmentes
 Funktionnumer für eax: 8000 0004h
 eax: Pointer auf den vierten Teil
 ebx: Pointer auf den ersten Teil
 ecx: Pointer auf den dritten Teil
 edx: Pointer auf den zweiten Teil
 alle Teile haben eine Länge von 4 Byte";


        #endregion CPU IDs

        #region Beispiele

        /// <summary>
        /// The doubled quotes inside this verbatim literal produce single quote characters in the
        /// text. The message ends in '$' because function 09h stops output there. lea and mov with
        /// OFFSET load the same address for a plain label.
        /// </summary>
        public static string Bsp_AusgabeString = @"Ausgabe eines Strings
	msg db ""Hello, world!$""
	mov ah, 09h
	lea dx, msg  ;  oder mov dx, OFFSET msg
	int 21h
";

        /// <summary>
        /// This is the same five-step loop as at the end of Jump. CX counts 5 down to 0, so AX ends
        /// at 5.
        /// </summary>
        public static string Bsp_Loop = @"Schleife
	mov cx,5
	mov ax,0
M1:	inc ax
	loop M1
";


        /// <summary>
        /// Traced: 0012h+0009h = 001Bh in both halves. AAA sees low nibble B&gt;9, adds 6 to get
        /// 21h, sets AH=1, then masks AL to 1, giving 0101h for unpacked BCD. DAA on 1Bh also adds
        /// 6, giving 21h, which is packed BCD for 21. The literal has no trailing line break.
        /// </summary>
        public static string Bsp_BCD = @"BCD
     ; in ax sind zwei Ziffern   00 und 12
	mov ax, 0012h
     ; in bx sind zwei Ziffern   00 und 09
	mov bx, 0009h
	add ax,bx   ; ax=001b   ;  b ist keine echte Ziffer!
	aaa  ; korrektur Addition der ungepackten BCD-Zahlen, Ergebnis 0101h

     ; in ax sind vier Ziffern   0  0  1  2
	mov ax, 0012h
     ; in ax sind vier Ziffern   0  0  0  9
	mov bx, 0009h
	add ax,bx   ; ax=001b   ;  b ist keine echte Ziffer!
	daa  ; korrektur Addition der gepackten BCD-Zahlen, Ergebnis 0021h";


        /// <summary>
        /// The program layout is a 100-byte stack filled with 66h, a data segment holding two
        /// '$'-ended texts, and a code segment. DS must be loaded from data_seg at start, because
        /// on entry DS points at the PSP. Function 4Ch ends the program with the exit code in AL,
        /// here 0.
        /// </summary>
        public static string Bsp_MakroAusgabe1 = @"Ausgabe eines String mit einem Makro

stack_seg segment para stack 'stack'
        db 100 dup(66h)
stack_seg ends

data_seg segment 'data'
  sText1 db '1. Text$'
  sText2 db 'dies ist der 2. Text$'
data_seg ends

prog_seg segment 'prog'
assume cs:prog_seg, ds:data_seg, ss:stack_seg

AUSG   MACRO   addresse        ; Makrodefintion
    mov   dx,OFFSET addresse   ; Input  = Ah
    mov   Ah,9h                ; Output = 9h  Ausgabe bis $
    int   21h
ENDM

start:  mov ax,data_seg
	mov ds,ax

	AUSG sText1

	AUSG sText2


	mov al,0h
	mov ah,4ch
	int 21h
prog_seg ends
end start";


        /// <summary>
        /// This matches Bsp_MakroAusgabe1 except for the WARTE macro. WARTE calls int 16h with
        /// AH=0, which waits for a key after each text. Shared parts of the two programs must be
        /// changed together.
        /// </summary>
        public static string Bsp_MakroAusgabe2 = @"Ausgabe eines String mit einem Makro, wartet auf eine Taste

stack_seg segment para stack 'stack'
        db 100 dup(66h)
stack_seg ends

data_seg segment 'data'
  sText1 db '1. Text$'
  sText2 db 'dies ist der 2. Text$'
data_seg ends

prog_seg segment 'prog'
assume cs:prog_seg, ds:data_seg, ss:stack_seg

AUSG   MACRO   addresse        ; Makrodefintion
    mov   dx,OFFSET addresse   ; Input  = Ah
    mov   Ah,9h                ; Output = 9h  Ausgabe bis $
    int   21h
ENDM

WARTE  MACRO
	mov AH,00h
    int 16h
ENDM


start:  mov ax,data_seg
	mov ds,ax

	AUSG sText1

	WARTE

	AUSG sText2

	WARTE

	mov al,0h
	mov ah,4ch
	int 21h
prog_seg ends
end start
";


        /// <summary>
        /// The routine always runs five divisions by 10, so results are zero-padded to five digits;
        /// 65535, the largest 16-bit value, fits. Digits are written right to left from sZiffern+5
        /// with STD. Traced: 65535 gives remainders 5, 3, 5, 5, 6, producing " 65535$", and 123
        /// gives " 00123$". Registers are popped in reverse push order. The routine sits after the
        /// exit call, so it is reached only through call.
        /// </summary>
        public static string Bsp_AX2Char = @"AX2Char
; dieser Text nach ""mov ah,4ch"" und ""int 21h"" kopieren
	mov ax,65535  ; Aufrufbeispiel
	call AX2Char  ; Aufrufbeispiel

; dieser Text nach ""mov ah,4ch"" und ""int 21h"" kopieren
 sZiffern  db ' 00000$'
AX2Char:
	push ax
	push bx
	push cx
	push dx
	push di
	push es
	mov cx,cs
	mov es,cx
	mov di, offset sZiffern+5
	STD  ; abwaerts
	mov cx,5
AX2Char2:
	mov bx,10
	xor dx,dx
	div bx  ; div dx:ax,bx  => dx ist rest
	mov bx, ax  ; zwischenspeichern
	mov al,dl
	add al,030h
	stosb    ; kopiert nur al
	mov ax,bx
	loop AX2Char2
	mov ah, 09h
	lea dx, sZiffern
	int 21h

	pop es
	pop di
	pop dx
	pop cx
	pop bx
	pop ax
	ret
";


        /// <summary>
        /// The literal begins on the following source line, so its first character is a tab, and
        /// every line keeps its leading tab. CX=3 and DI=44 are set before the calls to show that
        /// push and pop restore them. Traced: 123, 4123 and 65535 print " 00123", " 04123" and "
        /// 65535" with no line break between them, so they appear on one line.
        /// </summary>
        public static string Bsp_AX2CharKomplett = 
@"	stack_seg segment para stack 'stack'
	        db 100 dup(66h)
	stack_seg ends

	data_seg segment 'data'

	data_seg ends

	prog_seg segment 'prog'
	assume cs:prog_seg, ds:data_seg, ss:stack_seg

	start:  mov ax,data_seg
		mov ds,ax

		mov cx,3    ; vorbelegungen, test ob Sicherung funktioniert
		mov di, 44
		mov ax,123   ; eigentliche Zahl
		call AX2Char

		mov ax,4123 ; eigentliche Zahl
		call AX2Char

		mov ax,65535 ; eigentliche Zahl
		call AX2Char


		mov al,0h
		mov ah,4ch
		int 21h


	sZiffern  db ' 00000$'

	AX2Char:
		push ax
		push bx
		push cx
		push dx
		push di
		mov cx,cs
		mov es,cx
		mov di, offset sZiffern+5
		STD  ; STD=abwärts    CLD=aufwärts
		mov cx,5  ; Anzahl
	AX2Char2:
		mov bx,10
		xor dx,dx
		div bx  ; div dx:ax,bx  => dx ist rest  dx:ax ist ganzahlig
		mov bx, ax  ; zwischenspeichern nur al geht mit stosb
		mov al,dl
		add al,030h
		stosb    ; kopiert nur al, inc DI
		mov ax,bx  ; restauration
		loop AX2Char2
		mov ah, 09h   ; Ausgabe
		lea dx, sZiffern
		int 21h

		pop di
		pop dx
		pop cx
		pop bx
		pop ax
		ret

	prog_seg ends
	end start
";


        #endregion Beispiele
    }
}

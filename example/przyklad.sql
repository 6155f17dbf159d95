-- Dane przykładu: dzień 15-03-2024 repertorium (dwie rodziny opłat), dzień wcześniejszy miesiąca,
-- klienci, rodzaje statystyczne i dane notariusza. Identyfikatory od 9001, by nie kolidować z Ostatnie_id.
DELETE FROM Czynnosc WHERE id_czynnosci BETWEEN 9001 AND 9099;
DELETE FROM Oplata WHERE id_oplaty BETWEEN 9001 AND 9099;
DELETE FROM Klient WHERE id_klienta BETWEEN 9001 AND 9099;
DELETE FROM Klient_archiwum WHERE id_klienta BETWEEN 9001 AND 9099;
DELETE FROM Powiazanie_czynnosc_klient WHERE id_czynnosci BETWEEN 9001 AND 9099;
DELETE FROM Powiazanie_czynnosc_rodzaj WHERE id_czynnosci BETWEEN 9001 AND 9099;
DELETE FROM Rodzaj WHERE id_rodzaju BETWEEN 9001 AND 9099;
DELETE FROM Uslugodawca WHERE id_uslugodawcy = 9001;
INSERT INTO Uslugodawca (id_uslugodawcy, imie, nazwisko, nazwa, ulica, numer_domu, kod_pocztowy, miejscowosc, kraj, nip)
  VALUES (9001, 'Anna', 'Nowak', 'Kancelaria Notarialna Anna Nowak', 'Floriańska', '12', '31-019', 'Kraków', 'PL', '6770065406');
INSERT INTO Rodzaj VALUES (9001, 5, 'Umowa sprzedaży', 1), (9002, 2, 'Darowizna', 1), (9003, 3, 'Pełnomocnictwo', 1), (9004, 4, 'Testament', 1);
INSERT INTO Czynnosc VALUES
  (9001, 9001, '101/2024', 9001, '2024-03-15', '2024-03-15 09:10:00', 'Jan KOWALSKI zam. Kraków\nEwa NOWAK zam. Wieliczka', 'Umowa sprzedaży lokalu mieszkalnego', '', '', '', 'AN', '', 'DZISIEJSZY', 'Umowa sprzedaży', 55),
  (9002, 9001, '102/2024', 9001, '2024-03-15', '2024-03-15 09:40:00', 'Jan KOWALSKI', 'Wypis aktu', '', '', '', 'AN', '', 'DZISIEJSZY', 'Wypis', 0),
  (9003, 9001, '103/2024', 9002, '2024-03-15', '2024-03-15 11:00:00', 'Piotr WIŚNIEWSKI zam. Kraków', 'Pełnomocnictwo ogólne', '', '', '', 'AN', '', 'DZISIEJSZY', 'Pełnomocnictwo', 56),
  (9004, 9001, '95/2024', 9003, '2024-03-04', '2024-03-04 10:00:00', 'Maria ZIELIŃSKA', 'Testament', '', '', '', 'AN', '', 'ARCHIWUM', 'Testament', 50);
INSERT INTO Oplata (id_oplaty, id_czynnosci, wartosc_przedmiotu, podatek_od_czynnosci_cywilnoprawnych, stawka_podatku, oplata_sadowa, wynagrodzenie_notariusza, podatek_vat) VALUES
  (9001, 9001, 300000, 6000, 2, 200, 2000, 440),
  (9002, 9002, 0, 0, 0, 0, 60, 13.20),
  (9003, 9003, 0, 0, 0, 0, 100, 22),
  (9004, 9004, 0, 0, 0, 0, 50, 11);
INSERT INTO Klient (id_klienta, typ, imie, nazwisko, ulica, numer_domu, kod_pocztowy, miejscowosc, kraj, obywatelstwo, rodzaj, pesel, opis) VALUES
  (9001, '01', 'Jan', 'KOWALSKI', 'Długa', '5', '31-147', 'Kraków', 'PL', 'PL', 1, '44051401359', 'Jan KOWALSKI, PESEL 44051401359'),
  (9002, '01', 'Ewa', 'NOWAK', 'Krótka', '7', '32-020', 'Wieliczka', 'PL', 'PL', 1, '', 'Ewa NOWAK');
INSERT INTO Klient_archiwum (id_klienta, typ, imie, nazwisko, miejscowosc, kraj, obywatelstwo, rodzaj, opis) VALUES
  (9001, '01', 'Jan', 'KOWALSKI', 'Kraków', 'PL', 'PL', 1, 'zam. Kraków'),
  (9002, '01', 'Ewa', 'NOWAK', 'Wieliczka', 'PL', 'PL', 1, 'zam. Wieliczka');
INSERT INTO Powiazanie_czynnosc_klient VALUES ('', 9001, 9001), ('', 9001, 9002);
INSERT INTO Powiazanie_czynnosc_rodzaj VALUES ('', 9001, 9001, 1), ('', 9001, 9003, 0);

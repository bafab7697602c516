-- FAKorPozDodInfo as nfk's Faktura.FAKorPozDodInfo reads and writes it: the basis of VAT exemption of a correction line
alter table FAKorPozDodInfo add column if not exists PodstawaZwVAT varchar(250) null;

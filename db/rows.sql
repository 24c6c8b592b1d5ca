-- The settings rows PrjPrinter needs: document types, options, dot-matrix fonts, summary queries, configuration.
insert into PrePrint_ProfileFor (PPF_sht, PPF_desc, PPF_hrdStorePrcs, PPF_dtlStorePrcs, PPF_mailStorePrcs, PPF_ExcelSP, PPF_HrdTable)
values ('S', 'Sales Bill', 'salesprintheader', 'salesprintdetail', 'salesprintmail', 'salesprintexcel', 'salesbillseqno');

insert into Options (optname, optid, optdesc, IsStockAffect) values
  ('PrntRawKind', 0, 'Custom', null),
  ('PrntRawKind', 1, 'Letter', null),
  ('PrntRawKind', 5, 'Legal', null),
  ('PrntRawKind', 8, 'A3', null),
  ('PrntRawKind', 9, 'A4', null),
  ('PrntRawKind', 11, 'A5', null),
  ('DraftFont', 0, 'Dot-matrix font set', 'EPSON'),
  ('DraftFontMode', 0, 'FontCmd', null),
  ('Draftbackwardsize', 72, 'Backward feed n', null),
  ('Draftbackwardmode', 0, 'Backward feed mode', null),
  ('QRxdimension', 13, 'QR x-dimension', null),
  ('QRSampleIRN', 0, 'a3f5c2d9e8b7a6f5c4d3e2b1a0f9e8d7c6b5a4f3e2d1c0b9a8f7e6d5c4b3a291', null),
  ('AllowDiffht', 1, 'Allowed mm between paper height and sections', null),
  ('VSTWhatsapp', 0, E'\nThank you for shopping with us.', null);

insert into prePrint_DraftFont values
  ('Roman10cpi', '27,80', chr(27) || 'P', '27,80', chr(27) || 'P', 'EPSON'),
  ('Roman12cpi', '27,77', chr(27) || 'M', '27,80', chr(27) || 'P', 'EPSON'),
  ('Roman15cpi', '15', chr(15), '18', chr(18), 'EPSON'),
  ('HeaderFont', '14', chr(14), '20', chr(20), 'EPSON');

insert into PrePrint_Footer_Qry (PFQ_Sht, PFQ_Qry, PFQ_HdrClm, PFQ_DtlClm) values
  ('S', $q$select d.sd_taxper "TaxPer", sum(d.sd_amount) "TaxableAmt", sum(round(d.sd_amount * d.sd_taxper / 100, 2)) "TaxAmt" from sales_detail d where d.sd_seqno = <<seqno>> and d.sd_companyid = <<@COMPANYCODES>> and d.sd_tranyear = '<<@Tranyear>>' group by d.sd_taxper order by d.sd_taxper$q$, 'seqno|Seqno|1', ''),
  ('S', $q$select h.sh_billserial + cast(h.sh_billno as varchar(10)) "Billno", h.sh_netamount "NetAmount" from sales_header h where h.sh_custcode = <<cuscode>> and h.sh_companyID = <<@COMPANYCODES>> and h.sh_tranyear = '<<@Tranyear>>' order by h.sh_billno$q$, 'cuscode|Cus_Code|1', '');

insert into preprint_DefaultVal values ('Qty', 2, 8, 2), ('Rate', 2, 10, 2), ('Amount', 2, 12, 2), ('NetAmount', 2, 12, 2);

insert into configuration (conf_name, Conf_value, conf_role_id, conf_company_id) values
  ('CompanywiseProfile', '0', 1, 1),
  ('BillSerialWiseProfile', '0', 1, 1),
  ('TaxwiseProfile', '0', 1, 1),
  ('GENAllowPreView', '1', 1, 1),
  ('SalNoofCopyCus', '0', 1, 1),
  ('POMailSelection', '0', 1, 1),
  ('ExpiryDateFormat', '1', 1, 1),
  ('PrntSRDCBold', '0', 1, 1),
  ('DntPrintReplaceItemSal', '0', 1, 1),
  ('DntPrintExpiryItemSal', '0', 1, 1);

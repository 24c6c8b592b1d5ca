-- PrjPrinter's own procedures, as PostgreSQL functions called with named parameters (profileid => ...).
create function GetPrintHeader(profileid int) returns setof PrePrint_Header language sql stable as $$
  select * from PrePrint_Header h where h.PPH_ProfileID = profileid
$$;

create function GetPrintDetails(profileid int, gettype int, fldonly int, childfield int) returns setof PrePrint_Details language sql stable as $$
  select * from PrePrint_Details d
  where d.PPD_ProfileID = profileid
    and (gettype = 0 or d.PPD_Section = gettype)
    and (fldonly = 0 or d.PPD_FieldType in ('Label', 'Field'))
    and (fldonly = 0 or case when childfield = 1 then d.Ppd_ParentId <> 0 else d.Ppd_ParentId = 0 end)
  order by d.PPD_YPos, d.PPD_Xpos, d.PPD_FieldIndex
$$;

create function GetPrintline(profileid int) returns setof PrePrint_Details language sql stable as $$
  select * from PrePrint_Details d
  where d.PPD_ProfileID = profileid and d.Ppd_ParentId = 0
    and d.PPD_FieldType in ('Horizontal Line', 'Vertical Line', 'Box', 'Summary')
  order by d.PPD_Section, d.PPD_YPos, d.PPD_Xpos, d.PPD_FieldIndex
$$;

create function getoptionList(optname varchar) returns table (optid int, optdesc varchar) language sql stable as $$
  select o.optid, o.optdesc::varchar from Options o where o.optname = getoptionList.optname order by o.optid
$$;

-- section is the text of the designer's menu item: 'Paper Header to Page Header', 'Page Header to Paper Header',
-- 'Paper Footer to Page Footer' or 'Page Footer to Paper Footer'. The items move to the other band (sections 1 paper
-- header, 3 paper footer, 4 page header, 5 page footer) and that band takes over the height of the emptied one, so
-- the items keep their place on the page. Returns null, or a message for an unknown text.
create function convertSection(profileid int, section varchar) returns text language plpgsql as $$
declare
  src int;
  dst int;
begin
  case section
    when 'Paper Header to Page Header' then src := 1; dst := 4;
    when 'Page Header to Paper Header' then src := 4; dst := 1;
    when 'Paper Footer to Page Footer' then src := 3; dst := 5;
    when 'Page Footer to Paper Footer' then src := 5; dst := 3;
    else return 'Unknown section conversion: ' || coalesce(section, '');
  end case;
  update PrePrint_Details set PPD_Section = dst where PPD_ProfileID = profileid and PPD_Section = src;
  update PrePrint_Header set
    PPH_PaperHeader = case src when 1 then 0 when 4 then PPH_PaperHeader + PPH_PageHeader else PPH_PaperHeader end,
    PPH_PageHeader = case src when 4 then 0 when 1 then PPH_PageHeader + PPH_PaperHeader else PPH_PageHeader end,
    PPH_PaperFooter = case src when 3 then 0 when 5 then PPH_PaperFooter + PPH_PageFooter else PPH_PaperFooter end,
    PPH_PageFooter = case src when 5 then 0 when 3 then PPH_PageFooter + PPH_PaperFooter else PPH_PageFooter end
  where PPH_ProfileID = profileid;
  return null;
end
$$;

-- The header procedure's result columns of a document type, as the fields a QR code can encode.
create function PrePrintQRCode(profilefor varchar) returns table ("FieldName" varchar, "FieldDesc" varchar) language sql stable as $$
  select a.col::varchar, replace(a.col, '_', ' ')::varchar
  from PrePrint_ProfileFor f
  join pg_proc p on p.proname = lower(f.PPF_hrdStorePrcs) and p.pronamespace = 'public'::regnamespace
  cross join unnest(p.proargnames, p.proargmodes) with ordinality as a(col, mode, pos)
  where f.PPF_sht = profilefor and a.mode = 't'
  order by a.pos
$$;

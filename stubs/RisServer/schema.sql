-- Tables and views of the RIS server stand-in that no typed DataSet describes. Runs at every start.
create table if not exists configuration_file_history (
    configuration_file_history_key numeric primary key,
    configuration_file_key numeric not null,
    name text not null,
    type text,
    version numeric not null,
    show_flag text,
    file_schema numeric,
    last_updated_by_person_key numeric,
    last_updated timestamp,
    change_comment text,
    revision numeric,
    contents bytea
);
create index if not exists configuration_file_history_name on configuration_file_history (name, version);
create sequence if not exists configuration_file_history_seq start 1000;
create sequence if not exists configuration_file_revision_seq start 1;
create unique index if not exists configuration_file_name on configuration_file (name);

create table if not exists lookuptable_control (
    data_set_name text primary key,
    last_updated timestamp not null default now()
);

create or replace view userlist as
    select u.person_key, u.userid, u.userid as user_name, p.first_name, p.last_name, p.birth_date, u.enabled, u.password
    from application_user u left join person p on p.person_key = u.person_key;

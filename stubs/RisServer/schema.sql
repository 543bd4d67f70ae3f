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
    last_updated timestamp not null default localtimestamp
);

create or replace view userlist as
    select u.person_key, u.userid, u.userid as user_name, p.first_name, p.last_name, p.birth_date, u.enabled, u.password
    from application_user u left join person p on p.person_key = u.person_key;

-- Events and the outbound queues they feed.
create table if not exists event (
    event_key numeric primary key,
    event_name text,
    event_datetime timestamp,
    queued text not null default 'N',
    queueing_exception text,
    data bytea
);
create sequence if not exists event_seq start 1000;
create table if not exists event_transaction (
    event_transaction_key numeric primary key,
    event_key numeric not null,
    transaction_type_name text not null,
    transaction_datetime timestamp,
    delivery_method_key numeric,
    send_to text,
    edi_location_number text,
    rule_key numeric,
    comments text
);
create sequence if not exists event_transaction_seq start 1000;
create table if not exists event_queue_config (
    event_queue_config_key numeric primary key,
    name text not null unique,
    max_retry numeric,
    active text,
    async_queue text,
    template_flag text,
    save_outbound_message text,
    custom_filter_enable text,
    custom_filter_text text,
    fifo_option text,
    queue_type text,
    custom_view_name text,
    custom_hist_view_name text,
    filtering_stored_proc_name text,
    xpath_inclusion_filter text,
    xpath_exclusion_filter text
);
create sequence if not exists event_queue_config_seq start 1000;
create table if not exists event_queue_config_x_transaction (
    event_queue_config_key numeric not null,
    transaction_type_name text not null,
    event_names text[] not null,
    position integer not null,
    primary key (event_queue_config_key, transaction_type_name)
);
create table if not exists event_queue (
    event_queue_key numeric primary key,
    queue_name text not null,
    event_transaction_key numeric not null,
    blocked text not null default 'N',
    retry_count numeric not null default 0,
    retry_datetime timestamp,
    datetime_locked timestamp,
    processing_channel text,
    last_failure_message text,
    outbound_message text,
    constraint "EVENT_QUEUE_UK1" unique (queue_name, event_transaction_key)
);
create sequence if not exists event_queue_seq start 1000;
create table if not exists event_queue_history (
    event_queue_history_key numeric primary key,
    queue_name text,
    event_transaction_key numeric,
    event_queue_history_status text,
    action_date timestamp,
    processing_channel text,
    outbound_message text,
    last_failure_message text
);
create sequence if not exists event_queue_history_seq start 1000;

create or replace view eventqueuelist as
    select q.event_queue_key, q.queue_name, e.event_key, e.event_name, q.event_transaction_key, t.transaction_type_name,
           t.transaction_datetime, q.blocked, q.retry_count, q.retry_datetime, q.datetime_locked, q.processing_channel,
           q.last_failure_message, q.outbound_message, t.send_to
    from event_queue q join event_transaction t on t.event_transaction_key = q.event_transaction_key
         left join event e on e.event_key = t.event_key;
create or replace view eventqueuehistorylist as
    select h.event_queue_history_key, h.queue_name, e.event_name, h.event_transaction_key, t.transaction_type_name,
           h.event_queue_history_status, h.action_date, h.processing_channel, h.outbound_message, h.last_failure_message, t.send_to,
           e.event_key, t.transaction_datetime
    from event_queue_history h left join event_transaction t on t.event_transaction_key = h.event_transaction_key
         left join event e on e.event_key = t.event_key;

-- Immediate feedback queues (messages coming back from other systems).
create table if not exists immediate_feedback_queue_config (
    immediate_feedback_queue_key numeric primary key,
    name text not null unique,
    fifo_mode text,
    active text,
    max_retry numeric,
    save_raw_message text
);
create sequence if not exists immediate_feedback_queue_config_seq start 1000;
create table if not exists immediate_feedback_queue (
    immediate_feedback_queue_key numeric primary key,
    queue_name text not null,
    pid text,
    datetime_enqueued timestamp,
    blocked text not null default 'N',
    retries_left numeric,
    retry_datetime timestamp,
    datetime_locked timestamp,
    processing_channel text,
    last_failure_message text,
    message text,
    raw_message text
);
create sequence if not exists immediate_feedback_queue_seq start 1000;
create table if not exists immediate_feedback_history (
    immediate_feedback_history_key numeric primary key,
    queue_name text,
    patient_id text,
    datetime_enqueued timestamp,
    action_date timestamp,
    processing_channel text,
    reason_for_archiving text,
    message text,
    raw_message text,
    transformed_message text
);
create sequence if not exists immediate_feedback_history_seq start 1000;

-- Lists show at most 4000 characters of a message; ALL_..._INCLUDED tells whether that is all of it.
create or replace view immediatefeedbackqueuelist as
    select immediate_feedback_queue_key, queue_name, pid, datetime_enqueued, blocked, retries_left, retry_datetime,
           processing_channel, last_failure_message, left(message, 4000) as message,
           case when length(message) > 4000 then 'N' else 'Y' end as all_message_included,
           left(raw_message, 4000) as raw_message, case when length(raw_message) > 4000 then 'N' else 'Y' end as all_raw_message_included
    from immediate_feedback_queue;
create or replace view immediatefeedbackqueuehistorylist as
    select immediate_feedback_history_key, queue_name, patient_id, datetime_enqueued, action_date, processing_channel,
           reason_for_archiving, left(message, 4000) as message, case when length(message) > 4000 then 'N' else 'Y' end as all_message_included,
           left(raw_message, 4000) as raw_message, case when length(raw_message) > 4000 then 'N' else 'Y' end as all_raw_message_included,
           transformed_message
    from immediate_feedback_history;

-- The worklist: one row per scheduled procedure step with the keys of its order, patient, performed step
-- and report; physical worklist columns are added to it.
create table if not exists site_worklist (
    site_worklist_key numeric primary key,
    sps_id numeric unique,
    order_key numeric,
    patient_person_key numeric,
    pps_key numeric,
    report_key numeric
);
create sequence if not exists site_worklist_seq start 1000;

-- Columns of the site tables (SITE_x extends table x, PROT_x are protocol tables), with the studio's type names.
create or replace view vwtables_extensions_metadata as
    select upper(regexp_replace(c.table_name, '^site_', '')) as table_name, upper(c.column_name) as column_name,
           case when c.data_type = 'numeric' then 'NUMBER' when c.data_type = 'character varying' then 'VARCHAR2'
                when c.data_type = 'character' then 'CHAR' when c.data_type like 'timestamp%' or c.data_type = 'date' then 'DATE'
                when c.data_type = 'bytea' then 'BLOB' when c.data_type = 'text' then 'CLOB' else upper(c.data_type) end as data_type,
           coalesce(c.character_maximum_length, c.numeric_precision) as data_length
    from information_schema.columns c
    where c.table_schema = current_schema() and (c.table_name like 'site\_%' or c.table_name like 'prot\_%');

-- The one-row table of the studio's SQL ("select ... from dual").
create or replace view dual as select 'X'::varchar(1) as dummy;

-- Date truncation as the studio's SQL writes it.
create or replace function trunc(timestamp) returns timestamp as 'select date_trunc(''day'', $1)' language sql immutable;

-- Auto text documents with their field maps.
create table if not exists auto_text_document (
    auto_text_key numeric primary key,
    doc bytea,
    map text
);

-- Scheduled distribution tasks of the application server, one per active distribution rule with a trigger.
create table if not exists distribution_task (
    rule_key numeric primary key,
    schedule_trigger text not null,
    last_updated timestamp not null
);

-- The speech server's users, recognition contexts and input channels.
create table if not exists sm_user (
    sm_user_name text primary key,
    user_values text not null
);
create table if not exists sm_context (
    name text primary key
);
create table if not exists sm_input_channel (
    description text primary key,
    input_channel_type text not null,
    language text not null,
    bandwidth text not null,
    resolution text not null
);
insert into sm_context (name) values ('Radiology - English US'), ('Radiology - German') on conflict do nothing;
insert into sm_input_channel values
    ('English (US) push to talk', 'SMINPUT_PUSH_TO_TALK', 'SMLANGUAGE_ID_EN_US', 'SMBANDWIDTH_BROADBAND', 'SMRESOLUTION_16BIT'),
    ('English (UK) push to talk', 'SMINPUT_PUSH_TO_TALK', 'SMLANGUAGE_ID_EN_GB', 'SMBANDWIDTH_BROADBAND', 'SMRESOLUTION_16BIT'),
    ('German push to talk', 'SMINPUT_PUSH_TO_TALK', 'SMLANGUAGE_ID_DE_DE', 'SMBANDWIDTH_BROADBAND', 'SMRESOLUTION_16BIT')
    on conflict do nothing;

-- Scheduling: availability templates (of modalities, or of resources when flagged), patient classes, resource
-- roles and resource locations have no screen of their own: a first few are given.
create table if not exists schedule_template (schedule_template_key numeric primary key, name text, resource_template_flag text);
create sequence if not exists schedule_template_seq start 1000;
insert into schedule_template (schedule_template_key, name, resource_template_flag)
    select * from (values (1, 'Weekdays', 'N'), (2, 'Weekdays and Saturday', 'N'), (3, 'Reading sessions', 'Y'),
                          (4, 'Day shifts', 'Y')) s where not exists (select 1 from schedule_template);
create table if not exists patient_class (patient_class_key numeric primary key, description text, active text);
create sequence if not exists patient_class_seq start 1000;
insert into patient_class (patient_class_key, description, active)
    select * from (values (1, 'Outpatient', 'Y'), (2, 'Inpatient', 'Y'), (3, 'Emergency', 'Y')) s where not exists (select 1 from patient_class);
create table if not exists resource_role (resource_role_key numeric primary key, code text, description text);
create sequence if not exists resource_role_seq start 1000;
insert into resource_role (resource_role_key, code, description)
    select * from (values (1, 'RAD', 'Radiologist'), (2, 'TECH', 'Technologist')) s where not exists (select 1 from resource_role);
-- The themes a user group can have.
create table if not exists gui_theme (gui_theme_key numeric primary key, name text);
insert into gui_theme values (1, 'Classic'), (2, 'High contrast') on conflict do nothing;
create table if not exists resource_location (resource_location_key numeric primary key, description text);
create sequence if not exists resource_location_seq start 1000;
insert into resource_location (resource_location_key, description)
    select * from (values (1, 'Main hospital'), (2, 'Outpatient clinic')) s where not exists (select 1 from resource_location);
-- A schedule group's studies and patient classes go with the group.
create table if not exists modality_schedule_group (modality_schedule_group_key numeric primary key, name text);
create table if not exists modality_schedule (modality_schedule_key numeric primary key, modality_schedule_group_key numeric);
create table if not exists mod_sched_grp_x_pat_class (mod_sched_grp_x_pat_class_key numeric primary key, modality_schedule_group_key numeric);
do $$
declare
    t text;
begin
    foreach t in array array['modality_schedule', 'mod_sched_grp_x_pat_class'] loop
        if not exists (select 1 from pg_constraint where conname = 'fk_' || t || '_modality_schedule_group_key' and confdeltype = 'c') then
            execute format('alter table %I drop constraint if exists %I', t, 'fk_' || t || '_modality_schedule_group_key');
            begin
                execute format('alter table %I add constraint %I foreign key (modality_schedule_group_key) references modality_schedule_group on delete cascade',
                    t, 'fk_' || t || '_modality_schedule_group_key');
            exception when foreign_key_violation then
                null;
            end;
        end if;
    end loop;
end $$;

-- The workflow: the step each worklist row's order has reached, the worklists that list one step each, and the
-- statuses the steps give to procedure steps and reports.
alter table site_worklist add column if not exists workflow_step text;
create table if not exists worklist_spec (
    worklist_spec_key numeric primary key,
    worklist_name text,
    worklist_group_key numeric,
    allow_in_dynamic_search text,
    active text
);
create sequence if not exists worklist_spec_seq start 1000;
alter table worklist_spec add column if not exists workflow_step text;
with w (name, step) as (values ('Ordered WL', 'ORDERED'), ('Date WL Scheduled', 'SCHEDULED'), ('Date WL Arrived', 'ARRIVED'),
        ('Exam Done WL', 'EXAM DONE'), ('Dictated WL', 'DICTATED'), ('Transcribed WL', 'TRANSCRIBED'), ('Signed 1 WL', 'SIGNED 1')),
    added as (insert into worklist_spec (worklist_spec_key, worklist_name, allow_in_dynamic_search, active, workflow_step)
        select nextval('worklist_spec_seq'), w.name, 'N', 'Y', w.step from w
        where not exists (select 1 from worklist_spec s where s.worklist_name = w.name))
update worklist_spec s set workflow_step = w.step from w where s.worklist_name = w.name and s.workflow_step is null;
insert into status (status_key, name, description, type, dicom_status, end_point, last_updated)
    select nextval('status_seq'), s.name, s.description, s.type, s.dicom_status, s.end_point, localtimestamp
    from (values ('ARRIVED', 'Patient arrived for the step', 'SPS', 'ARRIVED', 'N'), ('DICTATED', 'Report dictated', 'REPORT', null, 'N'),
                 ('TRANSCRIBED', 'Report transcribed', 'REPORT', null, 'N'), ('SIGNED 1', 'Report signed by the first reader', 'REPORT', null, 'N'),
                 ('SIGNED 2', 'Report signed by the second reader', 'REPORT', null, 'Y')) s (name, description, type, dicom_status, end_point)
    where not exists (select 1 from status t where t.type = s.type and t.name = s.name);

-- Study groups (RP), studies (SPS), procedures and protocol tables, and the plans and maps that link them; a link
-- goes with the code it links. Coding schemes and protocol tables have no screen of their own: a first few are given.
create table if not exists coding_scheme (coding_scheme_key numeric primary key, description text);
create sequence if not exists coding_scheme_seq start 1000;
insert into coding_scheme (coding_scheme_key, description)
    select * from (values (1, 'Local'), (2, 'CPT')) s where not exists (select 1 from coding_scheme);
create table if not exists protocol_table (protocol_table_key numeric primary key, table_name text, main_table_name text, is_view text);
create sequence if not exists protocol_table_seq start 1000;
insert into protocol_table (protocol_table_key, table_name, main_table_name, is_view)
    select * from (values (1, 'SITE_PROT_CONTRAST', 'REQUESTED_PROCEDURE', 'N'), (2, 'SITE_PROT_RADIATION_DOSE', 'SPS/PPS', 'N')) s
    where not exists (select 1 from protocol_table);
create table if not exists rp_code (rp_code_key numeric primary key);
create table if not exists sps_code (sps_code_key numeric primary key);
create table if not exists procedure_code (procedure_code_key numeric primary key);
create table if not exists rp_plan (rp_plan_key numeric primary key, rp_code_key numeric, sps_code_key numeric);
create table if not exists sps_plan (sps_plan_key numeric primary key, procedure_code_key numeric, sps_code_key numeric);
create table if not exists protocol_table_x_sps_code (protocol_table_x_sps_code_key numeric primary key, protocol_table_key numeric,
    sps_code_key numeric);
do $$
declare
    l text[];
begin
    foreach l slice 1 in array array[['rp_plan', 'rp_code_key', 'rp_code'], ['rp_plan', 'sps_code_key', 'sps_code'],
            ['sps_plan', 'sps_code_key', 'sps_code'], ['sps_plan', 'procedure_code_key', 'procedure_code'],
            ['protocol_table_x_sps_code', 'protocol_table_key', 'protocol_table'], ['protocol_table_x_sps_code', 'sps_code_key', 'sps_code']] loop
        if not exists (select 1 from pg_constraint where conname = 'fk_' || l[1] || '_' || l[2]) then
            begin
                execute format('alter table %I add constraint %I foreign key (%I) references %I on delete cascade',
                    l[1], 'fk_' || l[1] || '_' || l[2], l[2], l[3]);
            exception when foreign_key_violation then
                null;
            end;
        end if;
    end loop;
end $$;
-- The lookup DataSets the studio's Lookups screen lists, each with the lowest lookup level that lists it;
-- a DataSet no typed DataSet describes names the table it holds.
create table if not exists lookup_table_index (
    data_set_name text primary key,
    lookup_level_key numeric not null,
    table_name text
);
-- The database views reminders read their data fields from, each for one kind of reminder.
create table if not exists reminder_view (
    view_name text primary key,
    reminder_view_type text,
    description text
);
-- The lookup DataSets of the Lookups screen by lookup level (1 Basic, 2 Advanced, 3 Expert).
insert into lookup_table_index (data_set_name, lookup_level_key) values
    ('DeliveryMethod', 1), ('DocumentType', 1), ('ModalityType', 1), ('PatientClass', 1), ('StatusReason', 1),
    ('WaitingRoom', 1), ('InventoryRooms', 1), ('BillingCode', 2), ('CodingScheme', 2), ('Inventory', 2),
    ('Language', 2), ('PatientFolderLocation', 2), ('Printer', 2), ('ProtocolTable', 2), ('ProviderIdType', 2),
    ('GuiScreenDetail', 3), ('R2iConfig', 3), ('RISShortcut', 3)
    on conflict do nothing;
insert into lookup_table_index (data_set_name, lookup_level_key, table_name) values
    ('ReminderView', 3, 'REMINDER_VIEW'), ('VirtualForeignKeys', 3, 'VIRTUAL_FOREIGN_KEYS')
    on conflict do nothing;
-- The Lookups screen's rights in a database seeded before the screen joined, full for the administrators.
insert into auth_item (auth_item_key, name, description, auth_item_flag, active)
select nextval('auth_item_seq'), 'Studio.ConfigData.Lookups' || s.suffix, 'Studio.ConfigData.Lookups' || s.suffix, 'Y', 'Y'
from (values (''), ('.Open'), ('.Save'), ('.New')) as s(suffix)
where exists (select 1 from application_user)
    and not exists (select 1 from auth_item i where i.name = 'Studio.ConfigData.Lookups' || s.suffix);
insert into auth_assignment (auth_assignment_key, auth_item_key, auth_level_key, user_key, user_group_key)
select nextval('auth_assignment_seq'), i.auth_item_key, 1, null, 1 from auth_item i
where i.name like 'Studio.ConfigData.Lookups%' and not exists (select 1 from auth_assignment a where a.auth_item_key = i.auth_item_key);
-- The site tables custom fields can be added to (a site table is created with its first column).
insert into lookuptable_control (data_set_name, last_updated) values
    ('SITE_PATIENT', now()), ('SITE_VISIT', now()), ('SITE_ORDERS', now())
    on conflict do nothing;
-- Relations between site table columns and other tables that the database does not declare.
create table if not exists virtual_foreign_keys (
    src_table text not null,
    src_column text not null,
    dest_table text not null,
    dest_column text not null
);
-- Comments the studio's Dataset Browser shows for the tables and columns of the users and statuses.
comment on table application_user is 'Users who sign in to the RIS and the studio';
comment on column application_user.userid is 'Name the user signs in with';
comment on column application_user.enabled is 'Y while the user may sign in';
comment on column application_user.password_never_expire is 'Y when the password never has to be changed';
comment on table status is 'Statuses of orders, procedure steps and reports';
comment on column status.end_point is 'Y when the status ends the workflow of its item';

-- The R2 interface engine: the kinds of I/O managers and connectors a channel can use with their attributes,
-- and the messages the engine logs for channels whose filter logging is on.
create table if not exists r2i_iom_type (r2i_iom_type_key numeric primary key, name text);
create table if not exists r2i_iom_attrib_list (r2i_iom_attrib_list_key numeric primary key, r2i_iom_type_key numeric, name text);
create table if not exists r2i_cntr_type (r2i_cntr_type_key numeric primary key, name text);
create table if not exists r2i_cntr_attrib_list (
    r2i_cntr_attrib_list_key numeric primary key,
    r2i_cntr_type_key numeric,
    name text,
    default_value text,
    required text
);
insert into r2i_iom_type values (1, 'TCP/IP SERVER'), (2, 'TCP/IP CLIENT'), (3, 'FILE') on conflict do nothing;
insert into r2i_iom_attrib_list values (1, 1, 'PORT'), (2, 2, 'HOST'), (3, 2, 'PORT'), (4, 3, 'DIRECTORY'), (5, 3, 'FILE_MASK')
    on conflict do nothing;
insert into r2i_cntr_type values (1, 'HL7'), (2, 'DATABASE') on conflict do nothing;
insert into r2i_cntr_attrib_list values (1, 1, 'VERSION', '2.3', 'Y'), (2, 1, 'ENCODING', 'UTF-8', 'N'),
    (3, 2, 'CONNECTION_STRING', null, 'Y'), (4, 2, 'PASSWORD', null, 'N') on conflict do nothing;
create table if not exists r2i_message_log (
    r2i_message_log_key numeric primary key,
    r2i_server_key numeric,
    r2i_device_key numeric,
    r2i_channel_key numeric,
    message_datetime timestamp not null default localtimestamp,
    direction text,
    status text,
    error_text text,
    message text
);
create sequence if not exists r2i_message_log_seq start 1000;
create index if not exists r2i_message_log_channel on r2i_message_log (r2i_channel_key, message_datetime);

-- The worklist the Event Regenerator searches: every worklist row with its patient and scheduled date.
create table if not exists worklist_column (worklist_column_key numeric primary key, grid_display_name text, sql_function text, active text);
create table if not exists worklist_spec_x_column (worklist_spec_x_column_key numeric primary key, worklist_spec_key numeric,
    worklist_column_key numeric, sequence_id numeric);
insert into worklist_spec (worklist_spec_key, worklist_name, allow_in_dynamic_search, active)
    select nextval('worklist_spec_seq'), 'EventRegeneration', 'N', 'Y' where not exists (select 1 from worklist_spec where worklist_name = 'EventRegeneration');
insert into worklist_column (worklist_column_key, grid_display_name, sql_function, active) values
    (900, 'PATIENT_NAME', 'select p.last_name || '', '' || p.first_name from person p where p.person_key = site_worklist.patient_person_key', 'Y'),
    (901, 'SCHEDULED_DATE', 'select s.scheduled_date from sps s where s.sps_id = site_worklist.sps_id', 'Y')
    on conflict do nothing;
insert into worklist_spec_x_column (worklist_spec_x_column_key, worklist_spec_key, worklist_column_key, sequence_id)
    select 900 + n, s.worklist_spec_key, 900 + n, n from worklist_spec s cross join generate_series(0, 1) n
    where s.worklist_name = 'EventRegeneration' on conflict do nothing;
